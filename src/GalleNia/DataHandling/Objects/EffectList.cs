/*
 * Builds, once per process, a fixed catalogue of effect entries and serves filtered, sorted choice
 * lists from it for an object passed in. Init fills the shared static list on first use. GetStart,
 * GetEnd and GetAnim each call Init, ask every entry whether it applies to the object's kind in
 * that category, copy the matches into fresh ChoiceItem objects and sort them with
 * EffectListSorter. Each entry carries a start, end and anim flag for each of five object kinds,
 * and may carry a second text and icon that only the end list shows. The sorter puts ID 0 first
 * and orders the rest by name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using static GalleNia.SEControls.SEPropertyGrid.SEPropertyItem;

namespace GalleNia.DataHandling.Objects
{
    /// <summary>
    /// Static catalogue with no instance members. All state lives in the shared list below, and
    /// callers reach it only through the three Get methods, which fill it on demand.
    /// </summary>
    internal class EffectList
    {
        /// <summary>
        /// Shared by every call. It starts empty and is filled by Init on the first Get call.
        /// Entries are appended in the order of the blocks in Init, but callers never see that
        /// order, because each Get method sorts its result.
        /// </summary>
        private static List<EffectItem> _list = new List<EffectItem>();
        #region init list
        /// <summary>
        /// Initializes a static list of effect items.
        /// </summary>
        private static void Init()
        {
            // A non-empty list means Init already ran, so later calls return at once. Without this
            // check each Get call would append another full set of entries, and every choice would
            // appear one more time per call. The check looks only at the count, so it relies on
            // nothing else adding to or removing from the list.
            if (_list.Count > 0) return;

            #region shape
            // One variable is reused for all entries. Each block assigns a new EffectItem to it
            // before setting fields, because the list holds the reference: changing an object
            // already added would alter the earlier entry instead of creating another one.
            EffectItem ei;
            ei = new EffectItem();
            // EffectListSorter moves ID 0 to the front of every sorted list, so this entry is
            // shown first wherever it appears.
            ei.ID = 0;
            ei.name = Properties.Resources.objEffectNone;
            ei.icon = Properties.Resources.icon_trans_none;
            // Each setter takes start, end and anim flags, in that order, for one object kind.
            // With all three true for all five kinds, this entry is returned by GetStart, GetEnd
            // and GetAnim for any of those kinds.
            ei.setText2dFlags(true, true, true);
            ei.setText3dFlags(true, true, true);
            ei.setImageFlags(true, true, true);
            ei.setMovieFlags(true, true, true);
            ei.setCubeFlags(true, true, true);
            _list.Add(ei);

            ei = new EffectItem();
            // ID 1 is reused further down by an entry that is switched on only for anim lists,
            // while this one is on only for start and end lists, so the two never land in the same
            // returned list.
            ei.ID = 1;
            ei.name = Properties.Resources.objEffectFade;
            ei.icon = Properties.Resources.icon_trans_fade;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(true, true, false);
            _list.Add(ei);

            ei = new EffectItem();
            // Entries 203 to 205 are switched on only for 2D text, in start and end lists. Every
            // other kind gets three false values, so these entries never show up for those kinds.
            ei.ID = 203;
            ei.name = Properties.Resources.StartEndFX203;
            ei.icon = Properties.Resources.icon_trans_fade;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);


            ei = new EffectItem();
            ei.ID = 204;
            ei.name = Properties.Resources.StartEndFX204;
            ei.icon = Properties.Resources.icon_trans_fade;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 205;
            ei.name = Properties.Resources.StartEndFX205;
            ei.icon = Properties.Resources.icon_trans_fade;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 2;
            // ID 2 is shared with the Y-rotation anim entry further down. This one has only start
            // and end flags, so the two never meet in one list.
            ei.name = Properties.Resources.objEffectBoing;
            ei.icon = Properties.Resources.icon_trans_boing;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(true, true, false);
            _list.Add(ei);

            ei = new EffectItem();
            // ID 100 occurs on several entries. In the start and end lists each is switched on for
            // a different kind: this one for cubes, a later one for 3D text, one for 2D text, and
            // one for images and movies. Any single start or end list therefore holds at most one
            // of them.
            ei.ID = 100;
            ei.name = Properties.Resources.objEffectBoing2;
            ei.icon = Properties.Resources.icon_trans_boing;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            // Only the cube kind has flags set here, so for text, image and movie objects every
            // Get method filters this entry out.
            ei.setCubeFlags(true, true, false);
            _list.Add(ei);

            ei = new EffectItem();
            // ID 101 follows the same pattern as 100. This entry is for cubes, and the other
            // start/end entries with 101 cover 3D text, 2D text, and images with movies.
            ei.ID = 101;
            ei.name = Properties.Resources.objEffectBoing3;
            ei.icon = Properties.Resources.icon_trans_boing;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(true, true, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 3;
            ei.name = Properties.Resources.objEffect3DLetterFade;
            ei.icon = Properties.Resources.icon_trans_charfade;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);


            ei = new EffectItem();
            // IDs 4 to 9 and the two later variants that reuse 100 and 101 are start/end effects
            // for text only. Their image, movie and cube setters receive all-false flags.
            ei.ID = 4;
            ei.name = Properties.Resources.objEffect3DLetterShow;
            ei.icon = Properties.Resources.icon_trans_charfade;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            // IDs 5, 6 and 7 apply to both 2D and 3D text for start and end. Each of these numbers
            // is reused later by anim-only entries, which this one never meets in a list.
            ei.ID = 5;
            ei.name = Properties.Resources.objEffect3DSparks;
            ei.icon = Properties.Resources.icon_trans_sparks;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 6;
            ei.name = Properties.Resources.objEffect3DTorch;
            ei.icon = Properties.Resources.icon_trans_fire;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 7;
            ei.name = Properties.Resources.objEffect3DParticle;
            ei.icon = Properties.Resources.icon_trans_stars;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            // ID 8 and the two variants below it are switched on for 3D text only. 2D text gets no
            // flags, so a 2D text object never lists them.
            ei.ID = 8;
            ei.name = Properties.Resources.objEffect3DTurnAndZoom;
            ei.icon = Properties.Resources.icon_trans_charcol;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            // Same ID as the cube-only Boing2 entry above. This one is on only for 3D text, so a
            // start or end list contains one or the other.
            ei.ID = 100;
            ei.name = Properties.Resources.objEffect3DTurnAndZoom2;
            ei.icon = Properties.Resources.icon_trans_charcol;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 101;
            ei.name = Properties.Resources.objEffect3DTurnAndZoom3;
            ei.icon = Properties.Resources.icon_trans_charcol;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);
            
            ei = new EffectItem();
            // Entry 9 is a start/end effect for 2D text alone. The later anim entry with ID 9 uses
            // only anim flags.
            ei.ID = 9;
            ei.name = Properties.Resources.ObjEffectCharSpacingBoing;
            ei.icon = Properties.Resources.icon_anim_zoomletter;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);
            #endregion
            #region flys
            // Fly entries set _endSpecificText and _endSpecificIcon, and getChoiceItem swaps them
            // in only when building the end list. For a 2D text object, GetStart shows this entry
            // with the FromLeft3 name and fromleft icon. GetEnd shows it with the ToLeft3 text and
            // the fromright icon.
            ei = new EffectItem();
            ei.ID = 20;
            ei.name = Properties.Resources.ObjEffectFromLeft3;
            ei.icon = Properties.Resources.icon_trans_fromleft;
            ei._endSpecificText = Properties.Resources.ObjEffectToLeft3;
            ei._endSpecificIcon = Properties.Resources.icon_trans_fromright;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(true, true, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 21;
            ei.name = Properties.Resources.ObjEffectFromRight3;
            ei.icon = Properties.Resources.icon_trans_fromright;
            // Mirrors entry 20: the end list shows the fromleft icon, so the start and end icons
            // point in opposite directions.
            ei._endSpecificText = Properties.Resources.ObjEffectToRight3;
            ei._endSpecificIcon = Properties.Resources.icon_trans_fromleft;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(true, true, false);
            _list.Add(ei);


            ei = new EffectItem();
            // Top and bottom entries swap icons the same way: the end list shows the icon of the
            // opposite direction.
            ei.ID = 22;
            ei.name = Properties.Resources.ObjEffectFromTop3;
            ei.icon = Properties.Resources.icon_trans_fromtop;
            ei._endSpecificText = Properties.Resources.ObjEffectToTop3;
            ei._endSpecificIcon = Properties.Resources.icon_trans_frombottom;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(true, true, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 23;
            ei.name = Properties.Resources.ObjEffectFromBottom3;
            ei.icon = Properties.Resources.icon_trans_frombottom;
            ei._endSpecificText = Properties.Resources.ObjEffectToBottom3;
            ei._endSpecificIcon = Properties.Resources.icon_trans_fromtop;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(true, true, false);
            _list.Add(ei);


            #region small
            ei = new EffectItem();
            // IDs 10 to 13 repeat the flag pattern of 20 to 23, start and end for all five kinds.
            // Each has its own names, end texts and mirrored end icons.
            ei.ID = 10;
            ei.name = Properties.Resources.ObjEffectFromLeft;
            ei.icon = Properties.Resources.icon_trans_fromleft;
            ei._endSpecificText = Properties.Resources.ObjEffectToLeft;
            ei._endSpecificIcon = Properties.Resources.icon_trans_fromright;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(true, true, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 11;
            ei.name = Properties.Resources.ObjEffectFromRight;
            ei.icon = Properties.Resources.icon_trans_fromright;
            ei._endSpecificText = Properties.Resources.ObjEffectToRight;
            ei._endSpecificIcon = Properties.Resources.icon_trans_fromleft;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(true, true, false);
            _list.Add(ei);


            ei = new EffectItem();
            ei.ID = 12;
            ei.name = Properties.Resources.ObjEffectFromTop; ;
            ei.icon = Properties.Resources.icon_trans_fromtop;
            ei._endSpecificText = Properties.Resources.ObjEffectToTop;
            ei._endSpecificIcon = Properties.Resources.icon_trans_frombottom;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(true, true, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 13;
            ei.name = Properties.Resources.ObjEffectFromBottom;
            ei.icon = Properties.Resources.icon_trans_frombottom;
            ei._endSpecificText = Properties.Resources.ObjEffectToBottom;
            ei._endSpecificIcon = Properties.Resources.icon_trans_fromtop;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(true, true, false);
            _list.Add(ei);

            #endregion

            #region small letter
            ei = new EffectItem();
            ei.ID = 14;
            ei.name = Properties.Resources.ObjEffectFromLeft2;
            ei.icon = Properties.Resources.icon_trans_fromleft;
            ei._endSpecificText = Properties.Resources.ObjEffectToLeft2;
            ei._endSpecificIcon = Properties.Resources.icon_trans_fromright;
            // For IDs 14 to 17 the end flag is true only for 3D text and cubes. For 2D text,
            // images and movies these entries appear in GetStart but not in GetEnd, so their end
            // text and icon are shown only for 3D text and cube objects.
            ei.setText2dFlags(true, false, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(true, false, false);
            ei.setMovieFlags(true, false, false);
            ei.setCubeFlags(true, true, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 15;
            ei.name = Properties.Resources.ObjEffectFromRight2; ;
            ei.icon = Properties.Resources.icon_trans_fromright;
            ei._endSpecificText = Properties.Resources.ObjEffectToRight2;
            ei._endSpecificIcon = Properties.Resources.icon_trans_fromleft;
            ei.setText2dFlags(true, false, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(true, false, false);
            ei.setMovieFlags(true, false, false);
            ei.setCubeFlags(true, true, false);
            _list.Add(ei);


            ei = new EffectItem();
            ei.ID = 16;
            ei.name = Properties.Resources.ObjEffectFromTop2; ;
            ei.icon = Properties.Resources.icon_trans_fromtop;
            ei._endSpecificText = Properties.Resources.ObjEffectToTop2;
            ei._endSpecificIcon = Properties.Resources.icon_trans_frombottom;
            ei.setText2dFlags(true, false, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(true, false, false);
            ei.setMovieFlags(true, false, false);
            ei.setCubeFlags(true, true, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 17;
            ei.name = Properties.Resources.ObjEffectFromBottom2; ;
            ei.icon = Properties.Resources.icon_trans_frombottom;
            ei._endSpecificText = Properties.Resources.ObjEffectToBottom2;
            ei._endSpecificIcon = Properties.Resources.icon_trans_fromtop;
            ei.setText2dFlags(true, false, false);
            ei.setText3dFlags(true, true, false);
            ei.setImageFlags(true, false, false);
            ei.setMovieFlags(true, false, false);
            ei.setCubeFlags(true, true, false);
            _list.Add(ei);
        #endregion
            #endregion
            #region rotation
            ei = new EffectItem();
            // Rotation entries leave out 3D text and cubes. Entry 19 is offered for start and end,
            // and entry 18 below only for start, on 2D text, images and movies.
            ei.ID = 19;
            ei.name = Properties.Resources.ObjEffectRotation;
            ei.icon = Properties.Resources.icon_trans_rotate;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 18;
            ei.name = Properties.Resources.ObjEffectRotation2;
            ei.icon = Properties.Resources.icon_trans_rotate;
            ei.setText2dFlags(true, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, false, false);
            ei.setMovieFlags(true, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);
#endregion
            #region letter rotation
            ei = new EffectItem();
            // IDs 100 to 102 here are 2D text start/end entries. The numbers 100 and 101 also
            // appear above for cubes and 3D text. All three recur below for images, movies and
            // anim lists, always under different kind or category flags.
            ei.ID = 100;
            ei.name = Properties.Resources.StartEndFX100;
            ei.icon = Properties.Resources.icon_anim_turnletter;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 101;
            ei.name = Properties.Resources.StartEndFX101;
            ei.icon = Properties.Resources.icon_trans_101;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 102;
            ei.name = Properties.Resources.StartEndFX102;
            ei.icon = Properties.Resources.icon_anim_turnletter;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);
#endregion
            #region letters
            ei = new EffectItem();
            // IDs 103 and 104 here are 2D text start/end entries with the same icon. The image
            // entries below and the 2D text anim entries reuse both numbers.
            ei.ID = 103;
            ei.name = Properties.Resources.StartEndFX103;
            ei.icon = Properties.Resources.icon_transition_abc;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 104;
            ei.name = Properties.Resources.StartEndFX104;
            ei.icon = Properties.Resources.icon_transition_abc;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            // IDs 200 to 202 in this block are 2D text start/end entries. The image entries below
            // reuse 200, 201 and 202 for images and movies, and the cube anim entries reuse them
            // for cubes.
            ei.ID = 200;
            ei.name = Properties.Resources.StartEndFX200;
            ei.icon = Properties.Resources.icon_transition_abc;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 201;
            ei.name = Properties.Resources.StartEndFX201;
            ei.icon = Properties.Resources.icon_trans_boing;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 202;
            ei.name = Properties.Resources.StartEndFX202;
            ei.icon = Properties.Resources.icon_anim_turnletter;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);
#endregion
            

            #region image


            ei = new EffectItem();
            // Image entries are start and end effects for images and movies only. They are added
            // out of numeric ID order, for example 103 before 201 and then 102. This does not
            // affect callers, because every Get method sorts by name.
            ei.ID = 100;
            ei.name = Properties.Resources.StartEndImgFX100;
            ei.icon = Properties.Resources.icon_anim_sinus;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 101;
            ei.name = Properties.Resources.StartEndImgFX101;
            ei.icon = Properties.Resources.icon_anim_sinus;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 103;
            ei.name = Properties.Resources.StartEndImgFX103;
            ei.icon = Properties.Resources.icon_anim_sinus;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 201;
            ei.name = Properties.Resources.StartEndImgFX201;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 102;
            ei.name = Properties.Resources.StartEndImgFX102;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 105;
            ei.name = Properties.Resources.StartEndImgFX105;
            ei.icon = Properties.Resources.icon_trans_rotate;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 104;
            ei.name = Properties.Resources.StartEndImgFX104;
            ei.icon = Properties.Resources.icon_trans_rotate;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 106;
            ei.name = Properties.Resources.StartEndImgFX106;
            ei.icon = Properties.Resources.icon_trans_rotate;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 107;
            ei.name = Properties.Resources.StartEndImgFX107;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 108;
            ei.name = Properties.Resources.StartEndImgFX108;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);


            ei = new EffectItem();
            ei.ID = 200;
            ei.name = Properties.Resources.StartEndImgFX200;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 202;
            ei.name = Properties.Resources.StartEndImgFX202;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 203;
            ei.name = Properties.Resources.StartEndImgFX203;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 204;
            ei.name = Properties.Resources.StartEndImgFX204;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);
            
            #endregion
            #region cube
            //next ID cube: 206
            ei = new EffectItem();
            // Cube entries are anim-only for cubes: their start and end flags stay false, so they
            // appear only in GetAnim for a cube object. Their IDs, 106 to 114 and 200 to 205,
            // match image start/end IDs, but those entries are switched on for other kinds and
            // categories.
            ei.ID = 106;
            ei.name = Properties.Resources.AnimFXCubeStd1;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            // Judging by the resource names, the cube entries come in groups of five: a base entry
            // plus Slow, Fast, Click and Custom variants. The first three take IDs from 106
            // upward, and Click and Custom take IDs from 200 upward.
            ei.ID = 107;
            ei.name = Properties.Resources.AnimFXCubeStd1Slow;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 108;
            ei.name = Properties.Resources.AnimFXCubeStd1Fast;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 200;
            ei.name = Properties.Resources.AnimFXCubeStd1Click;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 203;
            ei.name = Properties.Resources.AnimFXCubeStd1Custom;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            // The second group uses 109 to 111 plus 201 and 204. The third, below, uses 112 to 114
            // plus 202 and 205.
            ei.ID = 109;
            ei.name = Properties.Resources.AnimFXCubeStd2;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 110;
            ei.name = Properties.Resources.AnimFXCubeStd2Slow;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 111;
            ei.name = Properties.Resources.AnimFXCubeStd2Fast;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 201;
            ei.name = Properties.Resources.AnimFXCubeStd2Click;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 204;
            ei.name = Properties.Resources.AnimFXCubeStd2Custom;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 112;
            ei.name = Properties.Resources.AnimFXCubeStd3;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);
            
            ei = new EffectItem();
            ei.ID = 113;
            ei.name = Properties.Resources.AnimFXCubeStd3Slow;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 114;
            ei.name = Properties.Resources.AnimFXCubeStd3Fast;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);


            ei = new EffectItem();
            ei.ID = 202;
            ei.name = Properties.Resources.AnimFXCubeStd3Click;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 205;
            ei.name = Properties.Resources.AnimFXCubeStd3Custom;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            #endregion
            #region anim
            ei = new EffectItem();
            // In this region each setter gets true only as its third argument, so every entry here
            // appears only in GetAnim. This one is switched on for all five kinds.
            ei.ID = 1;
            ei.name = Properties.Resources.AnimEffectItemSinus;
            ei.icon = Properties.Resources.icon_anim_sinus;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            // ID 7 is reused here for a cube-only anim entry with the same resource name as entry
            // 103 below. One is cube-only and the other is for images and movies only, so no
            // single list shows both.
            ei.ID = 7;
            ei.name = Properties.Resources.AnimImgFX103;
            ei.icon = Properties.Resources.icon_anim_sinus;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);


            ei = new EffectItem();
            // This entry is cube-only. The entry with the same resource name and ID 9 further down
            // covers 2D text, images and movies, so each kind sees that name once.
            ei.ID = 8;
            ei.name = Properties.Resources.AnimEffectItemSinRotate;
            ei.icon = Properties.Resources.icon_anim_sinus;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);


            ei = new EffectItem();
            // Image and movie anim entry sharing its resource name with the cube entry that uses
            // ID 7 above.
            ei.ID = 103;
            ei.name = Properties.Resources.AnimImgFX103;
            ei.icon = Properties.Resources.icon_anim_sinus;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            // The rotation entries, IDs 2 to 5 and their variants 101 to 104, are anim-only for 3D
            // text and cubes.
            ei.ID = 2;
            ei.name = Properties.Resources.AnimEffectItemRotationY;
            ei.icon = Properties.Resources.icon_anim_roty;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 101;
            ei.name = Properties.Resources.AnimEffectItemRotationY2;
            ei.icon = Properties.Resources.icon_anim_roty;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 3;
            ei.name = Properties.Resources.AnimEffectItemRotationX;
            ei.icon = Properties.Resources.icon_anim_rotx;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 102;
            ei.name = Properties.Resources.AnimEffectItemRotationX2;
            ei.icon = Properties.Resources.icon_anim_rotx;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 4;
            ei.name = Properties.Resources.AnimEffectItemRotationZ;
            ei.icon = Properties.Resources.icon_anim_rotz;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 103;
            ei.name = Properties.Resources.AnimEffectItemRotationZ2;
            ei.icon = Properties.Resources.icon_anim_rotz;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 5;
            ei.name = Properties.Resources.AnimEffectItemRotationAll;
            ei.icon = Properties.Resources.icon_anim_rotxyz;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 104;
            ei.name = Properties.Resources.AnimEffectItemRotationAll2;
            ei.icon = Properties.Resources.icon_anim_rotxyz;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            // IDs 6, 7, 8 and 100 in this stretch animate 3D text only. Cube, image and 2D text
            // objects never receive them.
            ei.ID = 6;
            ei.name = Properties.Resources.AnimEffectItemTurnLetter;
            ei.icon = Properties.Resources.icon_anim_turnletter;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 7;
            ei.name = Properties.Resources.AnimEffectItemZoomLetter;
            ei.icon = Properties.Resources.icon_anim_zoomletter;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 8;
            ei.name = Properties.Resources.AnimEffectItemComplex1;
            ei.icon = Properties.Resources.icon_anim_turnzoomletter;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 100;
            ei.name = Properties.Resources.AnimEffectItemComplex2;
            ei.icon = Properties.Resources.icon_anim_turnzoomletter;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);


            ei = new EffectItem();
            // Same resource name as the cube-only entry with ID 8, but switched on for 2D text,
            // images and movies.
            ei.ID = 9;
            ei.name = Properties.Resources.AnimEffectItemSinRotate;
            ei.icon = Properties.Resources.icon_trans_rotate;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 104;
            ei.name = Properties.Resources.AnimImgFX104;
            ei.icon = Properties.Resources.icon_trans_rotate;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 105;
            ei.name = Properties.Resources.AnimImgFX105;
            ei.icon = Properties.Resources.icon_trans_rotate;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            // Blink and shake animate 2D text, images and movies, but not 3D text or cubes.
            ei.ID = 10;
            ei.name = Properties.Resources.AnimEffectItemBlink;
            ei.icon = Properties.Resources.icon_anim_blink;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 11;
            ei.name = Properties.Resources.AnimEffectItemShake;
            ei.icon = Properties.Resources.icon_anim_shake;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            // The four entries 12 to 15 are anim-only for all five kinds, like entry 1 above, so
            // they appear in GetAnim for any of the five supported object types.
            ei.ID = 12;
            ei.name = Properties.Resources.AnimEffectItemMusicVolume;
            ei.icon = Properties.Resources.icon_anim_musvolume;

            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 13;
            ei.name = Properties.Resources.AnimEffectItemMusicBass;
            ei.icon = Properties.Resources.icon_anim_musbass;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 14;
            ei.name = Properties.Resources.AnimEffectItemMusicMedium;
            ei.icon = Properties.Resources.icon_anim_musicmedium;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 15;
            ei.name = Properties.Resources.AnimEffectItemMusicTreble;
            ei.icon = Properties.Resources.icon_anim_mustreble;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, true);
            _list.Add(ei);

            #endregion
            #region small anim
            ei = new EffectItem();
            // In this region, IDs 100 to 107 animate 2D text only. The entries after them reuse
            // 100 to 102 and 106 to 108 for images and movies.
            ei.ID = 100;
            ei.name = Properties.Resources.AnimFX100;
            ei.icon = Properties.Resources.icon_anim_turnletter;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 101;
            ei.name = Properties.Resources.AnimFX101;
            ei.icon = Properties.Resources.icon_transition_textnoorder;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 102;
            ei.name = Properties.Resources.AnimFX102;
            ei.icon = Properties.Resources.icon_anim_breathe;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 103;
            ei.name = Properties.Resources.AnimFX103;
            ei.icon = Properties.Resources.icon_transition_abc;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 104;
            ei.name = Properties.Resources.AnimFX104;
            ei.icon = Properties.Resources.icon_transition_abc;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 105;
            ei.name = Properties.Resources.AnimFX105;
            ei.icon = Properties.Resources.icon_transition_abc;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            // This entry uses ID 106 with a resource name that the image entry with ID 101 below
            // also uses. The two are on for different kinds, so each list shows the name at most
            // once.
            ei.ID = 106;
            ei.name = Properties.Resources.AnimImgFX101;
            ei.icon = Properties.Resources.icon_anim_zoomletter;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 107;
            ei.name = Properties.Resources.AnimImgFX102;
            ei.icon = Properties.Resources.icon_anim_zoomletter;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            // Image anim entries 100 to 102 and 106 to 108 animate images and movies only. They
            // share numbers with the 2D text anim entries just above.
            ei.ID = 100;
            ei.name = Properties.Resources.AnimImgFX100;
            ei.icon = Properties.Resources.icon_anim_sinus;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 101;
            ei.name = Properties.Resources.AnimImgFX101;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 102;
            ei.name = Properties.Resources.AnimImgFX102;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 106;
            ei.name = Properties.Resources.AnimImgFX106;
            ei.icon = Properties.Resources.icon_anim_sinus;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 107;
            ei.name = Properties.Resources.AnimImgFX107;
            ei.icon = Properties.Resources.icon_anim_sinus;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 108;
            ei.name = Properties.Resources.AnimImgFX108;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            // Fog is anim-only for 3D text. It reuses ID 105, which is also used by a 2D text anim
            // entry and an image anim entry.
            ei.ID = 105;
            ei.name = Properties.Resources.AnimEffectItemFog;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, true);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);
            #endregion
            #region shake and pan
            ei = new EffectItem();
            // IDs 500 and 501 animate 2D text only.
            ei.ID = 500;
            ei.name = Properties.Resources.AnimFX108;
            ei.icon = Properties.Resources.icon_transition_abc;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 501;
            ei.name = Properties.Resources.AnimFX109;
            ei.icon = Properties.Resources.icon_transition_abc;
            ei.setText2dFlags(false, false, true);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            // Unlike its neighbours, entry 400 sets start and end flags, not anim, and only for 2D
            // text.
            ei.ID = 400;
            ei.name = Properties.Resources.AnimFX400; ;
            ei.icon = Properties.Resources.icon_transition_abc;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, false);
            ei.setMovieFlags(false, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            // Entries 50 and 51 animate images and movies only.
            ei.ID = 50;
            ei.name = Properties.Resources.AnimFXKenBurns;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            //Shake2

            ei = new EffectItem();
            ei.ID = 51;
            ei.name = Properties.Resources.AnimEffectItemShake2;
            ei.icon = Properties.Resources.icon_anim_shake;
            ei.setText2dFlags(false, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(false, false, true);
            ei.setMovieFlags(false, false, true);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            #endregion
            #region STARTEFFECT
            //Start
            ei = new EffectItem();
            // Start effects 30 and 31 set an end text but no end icon. getChoiceItem checks text
            // and icon separately, so GetEnd shows the EndFX text with the same icon as the start
            // list.
            ei.ID = 30;
            ei.name = Properties.Resources.StartFX30;
            ei._endSpecificText = Properties.Resources.EndFX30;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 31;
            ei.name = Properties.Resources.StartFX31;
            ei._endSpecificText = Properties.Resources.EndFX31;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(true, true, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, true, false);
            ei.setMovieFlags(true, true, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            // IDs 32 and 33 have no end text and only start flags, so they appear only in
            // GetStart, for 2D text, images and movies.
            ei.ID = 32;
            ei.name = Properties.Resources.StartFX32;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(true, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, false, false);
            ei.setMovieFlags(true, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            ei = new EffectItem();
            ei.ID = 33;
            ei.name = Properties.Resources.StartFX33;
            ei.icon = Properties.Resources.icon_trans_none;
            ei.setText2dFlags(true, false, false);
            ei.setText3dFlags(false, false, false);
            ei.setImageFlags(true, false, false);
            ei.setMovieFlags(true, false, false);
            ei.setCubeFlags(false, false, false);
            _list.Add(ei);

            #endregion
        }
        #endregion
        #region methods
        /// <summary>
        /// Returns the start choices for the object's kind. Init fills the catalogue if needed,
        /// each entry is tested with toAddStart, matches are copied as start-named ChoiceItems, and
        /// the result is sorted. A new list is built per call, so callers may change it without
        /// touching the catalogue. For a 2D text object the list begins with the ID 0 entry,
        /// followed by the rest in name order.
        /// </summary>
        public static List<ChoiceItem> GetStart(object o)
        {
            // Each Get method calls Init first, and Init is the only place the list is filled.
            // Without this call the first result would be empty.
            Init();
            List<ChoiceItem> back = new List<ChoiceItem>();
            // Walks the catalogue by index in insertion order. The order of the matches is
            // discarded by the sort below.
            for (int i = 0; i < _list.Count; i++)
            {
                EffectItem item = _list[i];
                // Skips entries that are not switched on for this object's kind. An object of any
                // other type, or null, matches no entry and yields an empty list.
                if (item.toAddStart(o))
                {
                    // Passing false selects the normal name and icon, even for entries that carry
                    // end-specific ones.
                    back.Add(item.getChoiceItem(false));
                }
            }
            // Sorting after filtering puts ID 0 first and the rest alphabetically, regardless of
            // the order of the blocks in Init.
            back.Sort(new EffectListSorter());
            return back;
        }
        /// <summary>
        /// Same as GetStart, but filters on the end flags and passes true to getChoiceItem. Fly
        /// entries and IDs 30 and 31 therefore show their end text, and fly entries their mirrored
        /// icon. The sort runs on the substituted names, so the same entries can appear in a
        /// different order here than in the start list.
        /// </summary>
        public static List<ChoiceItem> GetEnd(object o)
        {
            Init();
            List<ChoiceItem> back = new List<ChoiceItem>();
            for (int i = 0; i < _list.Count; i++)
            {
                EffectItem item = _list[i];
                if (item.toAddEnd(o))
                {
                    // Passing true makes getChoiceItem use the end text and end icon wherever the
                    // entry has them.
                    back.Add(item.getChoiceItem(true));
                }
            }
            back.Sort(new EffectListSorter());
            return back;
        }
        /// <summary>
        /// Same steps as GetStart, with the anim flags as the filter. Passing false keeps the
        /// normal name and icon.
        /// </summary>
        public static List<ChoiceItem> GetAnim(object o)
        {
            Init();
            List<ChoiceItem> back = new List<ChoiceItem>();
            for (int i = 0; i < _list.Count; i++)
            {
                EffectItem item = _list[i];
                if (item.toAddAnim(o))
                {
                    back.Add(item.getChoiceItem(false));
                }
            }
            back.Sort(new EffectListSorter());
            return back;

        }
        #endregion
        #region EffectItem inner
        /// <summary>
        /// Catalogue entry built on ChoiceItem. It adds a start, end and anim flag for each of five
        /// object kinds, plus an optional end-only text and icon. Instances stay inside EffectList;
        /// callers receive plain ChoiceItem copies made by getChoiceItem.
        /// </summary>
        private class EffectItem : ChoiceItem
        {
        /// <summary>
        /// Fifteen flags, one per object kind and category, all starting false. A kind whose setter
        /// is never called is left out of every list.
        /// </summary>
        private bool _text2dStart = false;
        private bool _text2dEnd = false;
        private bool _text2dAnim = false;
        private bool _text3dStart = false;
        private bool _text3dEnd = false;
        private bool _text3dAnim = false;
        private bool _imageStart = false;
        private bool _imageEnd = false;
        private bool _imageAnim = false;
        private bool _movieStart = false;
        private bool _movieEnd = false;
        private bool _movieAnim = false;
        private bool _cubeStart = false;
        private bool _cubeEnd = false;
        private bool _cubeAnim = false;

        #region update stuff
        /// <summary>
        /// Null means no end-specific icon, so the end list falls back to the normal icon.
        /// </summary>
        public Image _endSpecificIcon;
        /// <summary>
        /// Empty means no end-specific text, so the end list shows the normal name.
        /// </summary>
        public string _endSpecificText = "";
        /// <summary>
        /// Resets all fifteen flags to false, the same values the field initializers already give.
        /// </summary>
        public EffectItem()
            : base()
        {
            _text2dStart = false;
            _text2dEnd = false;
            _text2dAnim = false;
            _text3dStart = false;
            _text3dEnd = false;
            _text3dAnim = false;
            _imageStart = false;
            _imageEnd = false;
            _imageAnim = false;
            _movieStart = false;
            _movieEnd = false;
            _movieAnim = false;
            _cubeStart = false;
            _cubeEnd = false;
            _cubeAnim = false;

        }
        /// <summary>
        /// used spezial for end effects we need to get the text + icon right
        /// </summary>
        /// <param name="isEnd"></param>
        /// <returns></returns>
        public ChoiceItem getChoiceItem(bool isEnd)
        {
            // A new ChoiceItem is made on each call, so the catalogue entry itself never leaves
            // this class. ID, name and icon are assigned. The Image is shared with the entry by
            // reference, not duplicated.
            ChoiceItem back = new ChoiceItem();
            back.ID = this.ID;
            back.icon = this.icon;
            // The end text is used only when both conditions hold. For example, entry 20 with
            // isEnd true gets the ToLeft3 text and with isEnd false the FromLeft3 name. An entry
            // without end text keeps its name either way.
            if (_endSpecificText != "" && isEnd != false)
            {
                back.name = _endSpecificText;
            }
            else
            {
                back.name = this.name;
            }

            // Checked separately from the text, so an entry can swap only its text (IDs 30 and 31)
            // or its text and icon together (the fly entries).
            if (_endSpecificIcon != null && isEnd != false)
            {
                back.icon = _endSpecificIcon;
            }
            else
            {
                back.icon = this.icon;
            }



            return back;
        }

        #endregion
        /// <summary>
        /// Arguments are start, end and anim, in that order, and each call overwrites all three 2D
        /// text flags. The other four setters follow the same pattern for their kinds.
        /// </summary>
        public void setText2dFlags(bool s, bool e, bool a)
        {
            _text2dStart = s;
            _text2dEnd = e;
            _text2dAnim = a;
        }
        public void setText3dFlags(bool s, bool e, bool a)
        {
            _text3dStart = s;
            _text3dEnd = e;
            _text3dAnim = a;
        }
        public void setImageFlags(bool s, bool e, bool a)
        {
            _imageStart = s;
            _imageEnd = e;
            _imageAnim = a;
        }
        public void setMovieFlags(bool s, bool e, bool a)
        {
            _movieStart = s;
            _movieEnd = e;
            _movieAnim = a;
        }
        public void setCubeFlags(bool s, bool e, bool a)
        {
            _cubeStart = s;
            _cubeEnd = e;
            _cubeAnim = a;
        }
        /// <summary>
        /// The type tests run in order and the first match decides. An object matching more than
        /// one of these types therefore uses the flag of the earliest kind in the chain.
        /// </summary>
        public bool toAddStart(object o)
        {
            if (o is SEText2DObject)
            {
                return _text2dStart;
            }
            if (o is SEText3DObject)
            {
                return _text3dStart;
            }
            if (o is SEImageObject)
            {
                return _imageStart;
            }
            if (o is SEMovieObject)
            {
                return _movieStart;
            }
            if (o is SECubeObject)
            {
                return _cubeStart;
            }
            // Reached for any other type, and for null because an is test on null is false. The
            // entry is then excluded.
            return false;

        }
        /// <summary>
        /// Same type chain as toAddStart, reading the end flags. GetEnd uses it.
        /// </summary>
        public bool toAddEnd(object o)
        {

            if (o is SEText2DObject)
            {
                return _text2dEnd;
            }
            if (o is SEText3DObject)
            {
                return _text3dEnd;
            }
            if (o is SEImageObject)
            {
                return _imageEnd;
            }
            if (o is SEMovieObject)
            {
                return _movieEnd;
            }
            if (o is SECubeObject)
            {
                return _cubeEnd;
            }
            return false;
        }
        /// <summary>
        /// Third copy of the chain, reading the anim flags. GetAnim uses it.
        /// </summary>
        public bool toAddAnim(object o)
        {
            if (o is SEText2DObject)
            {
                return _text2dAnim;
            }
            if (o is SEText3DObject)
            {
                return _text3dAnim;
            }
            if (o is SEImageObject)
            {
                return _imageAnim;
            }
            if (o is SEMovieObject)
            {
                return _movieAnim;
            }
            if (o is SECubeObject)
            {
                return _cubeAnim;
            }
            return false;
        }
    }
        #endregion

    /// <summary>
    /// Orders choice items with ID 0 ahead of all others and the rest by name. Apart from the zero
    /// check, the ID plays no part.
    /// </summary>
    public class EffectListSorter : IComparer<ChoiceItem>
    {

        /// <summary>
        /// For example, IDs 5 and 0 return 1, which places the ID 0 item first, while IDs 20 and 21
        /// fall through to the name comparison. ID 0 ranks above every other ID and ties only with
        /// itself, so the ordering stays consistent for List.Sort.
        /// </summary>
        public int Compare(ChoiceItem obj1, ChoiceItem obj2)
        {

            int b_id1 = obj1.ID;
            int b_id2 = obj2.ID;

            string b_name1 = obj1.name;
            string b_name2 = obj2.name;

            // Two ID 0 items compare as equal, and List.Sort does not keep their original order.
            // The catalogue holds one ID 0 entry.
            if (b_id1 == 0 && b_id2 == 0)
            {
                return 0;
            }
            if (b_id1 == 0)
            {
                return -1;//in die front
            }
            if (b_id2 == 0)
            {
                return 1; // in die front

            }

            // string.CompareTo uses the current culture, so the order of the localized names can
            // change with the UI culture. Items with equal names compare as 0 and may end up in
            // either order.
            return b_name1.CompareTo(b_name2);

        }
    }
}
}
