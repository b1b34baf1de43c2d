/*
 * Randomly reassigns the transitions of the current document's slides. Shuffle first calls Init,
 * which rebuilds the shared static template list and keeps only the templates whose transition
 * type BaseTransition reports as available. For each slide it then picks one template. It writes
 * that template's type, parameter string and duration into the slide's start transition and into
 * the previous slide's end transition, so both transitions at a slide boundary come from the same
 * template. Each template takes its durations and usually its type ID from the matching TR_ class
 * and draws random parameter values on every call; the 3D and blur templates also draw their type
 * ID.
 */
using System;
using System.Collections.Generic;
using GalleNia.DataHandling;

namespace GalleNia.Transitions
{
    class ShuffleTransitions
    {

        #region Templates

		/// <summary>
		/// Base template: it holds a type ID, start and end durations and an empty parameter
		/// string. Init uses it unchanged for the cross-fade, and the subclasses override the
		/// getters to randomize them.
		/// </summary>
		private class TTemplates {
			public TTemplates()
			{
			}
			/// <summary>
			/// Returned by GetTransitionType unless that method is overridden; the 3D template
			/// never sets it, so it stays 0 there.
			/// </summary>
			public int _type;
            public int _startDuration;
            public int _endDuration;

			/// <summary>
			/// Stays empty for templates that don't override GetParameters (cross-fade, sparks,
			/// television, explosion), so their transitions get an empty parameter string.
			/// </summary>
			protected string _parameters = "";
			public virtual string GetParameters()
			{
				return _parameters;
			}
			public virtual int GetTransitionType()
			{
				return _type;
			}
		}

		/// <summary>
		/// Covers a range of 3D transition IDs rather than one ID, so it sets only the durations
		/// and leaves the type to GetTransitionType.
		/// </summary>
		private class Templates_TR_3DTransitions : TTemplates
		{
			public Templates_TR_3DTransitions()
			{
				_startDuration = TR_3DTransition.START_DURATION;
				_endDuration = TR_3DTransition.END_DURATION;
			}
			public override string GetParameters()
			{
				// The 64-bit tick count is cast to int, keeping only its low 32 bits as the seed;
				// a negative seed is accepted by Random.
				Random r = new Random((int) DateTime.Now.Ticks);
				ParameterParser parameters = new ParameterParser();
				// The fixed values and the random draw are set in a fixed sequence, which decides
				// each value's slot in the parameter buffer.
				parameters.SetInt(255); //backcolor.R
				parameters.SetInt(255); //backcolor.G
				parameters.SetInt(255); //backcolor.B
				parameters.SetInt(0); //slides have transparent backcolor
				parameters.SetString(""); //no textured cube
				parameters.SetInt(0); //3d visibility - default
				parameters.SetInt(0); //direction - default
				parameters.SetInt(0);
				// The upper bound of Next is exclusive, so this draws 0 or 1.
				parameters.SetInt(r.Next(0, 2)); //for outer and inner (always let static slides)
				return parameters.Buffer;
			}
			public override int GetTransitionType()
			{
				Random r = new Random((int) DateTime.Now.Ticks);
				// Draws one of 20, 21, 22 or 23, and draws again on each call, so AddTemplate and
				// Shuffle may each see a different ID.
				return r.Next(20, 24);
			}
		}
		private class Templates_TR_Glass : TTemplates
		{
			public Templates_TR_Glass()
			{
				_startDuration = TR_Glass.START_DURATION;
				_endDuration = TR_Glass.END_DURATION;
				_type = TR_Glass.BASE_TRANSITION_ID;
            }
            public override string GetParameters()
			{
				Random r = new Random((int) DateTime.Now.Ticks);
				ParameterParser parameters = new ParameterParser();
				// Draws 0 or 1 for the alpha direction.
				parameters.SetInt(r.Next(0, 2)); //direction of an alpha transition (in, out)
				return parameters.Buffer;
			}
		}
        private class Templates_TR_Melt : TTemplates
        {
            public Templates_TR_Melt()
			{
				_startDuration = TR_Melt.START_DURATION;
				_endDuration = TR_Melt.END_DURATION;
				_type = TR_Melt.BASE_TRANSITION_ID;
			}
			public override string GetParameters()
			{
				Random r = new Random((int) DateTime.Now.Ticks);
				ParameterParser parameters = new ParameterParser();
                // Draws 0, 1 or 2 for the melt variant.
                parameters.SetInt(r.Next(0, 3)); //type of a transition (melt, rise gravity, ...)
                return parameters.Buffer;
            }
        }
        private class Templates_TR_Panning : TTemplates
        {
            public Templates_TR_Panning()
			{
                _startDuration = TR_Panning.START_DURATION;
                _endDuration = TR_Panning.END_DURATION;
                _type = TR_Panning.BASE_TRANSITION_ID;
            }
            public override string GetParameters()
			{
                Random r = new Random((int)DateTime.Now.Ticks);
				ParameterParser parameters = new ParameterParser();
                // Draws a panning direction from 0 to 6; the three draws below come one after
                // another from the same generator.
                parameters.SetInt(r.Next(0, 7)); //direction of panning
                parameters.SetInt(r.Next(0, 1)); //movement of next slide (over, push, ...)
                parameters.SetInt(r.Next(0, 2)); //style of panning (fading / not fading)
                return parameters.Buffer;
            }
        }
        private class Templates_TR_PaperRoll : TTemplates
        {
            public Templates_TR_PaperRoll()
            {
                _startDuration = TR_PaperRoll.START_DURATION;
                _endDuration = TR_PaperRoll.END_DURATION;
                _type = TR_PaperRoll.BASE_TRANSITION_ID;
            }
            public override string GetParameters()
			{
                Random r = new Random((int)DateTime.Now.Ticks);
				ParameterParser parameters = new ParameterParser();
                parameters.SetInt(r.Next(0, 3)); //direction
                return parameters.Buffer;
            }
        }
        private class Templates_TR_Blinds : TTemplates
        {
            public Templates_TR_Blinds()
			{
                _startDuration = TR_Blinds.START_DURATION;
                _endDuration = TR_Blinds.END_DURATION;
                _type = TR_Blinds.BASE_TRANSITION_ID;
            }
            public override string GetParameters()
			{
                Random r = new Random((int)DateTime.Now.Ticks);
				ParameterParser parameters = new ParameterParser();
                parameters.SetInt(r.Next(0, 1)); //direction
                return parameters.Buffer;
            }
        }
        private class Templates_TR_TilePattern : TTemplates
        {
            public Templates_TR_TilePattern()
			{
                _startDuration = TR_TilePattern.START_DURATION;
                _endDuration = TR_TilePattern.END_DURATION;
                _type = TR_TilePattern.BASE_TRANSITION_ID;
            }
            public override string GetParameters()
			{
                Random r = new Random((int)DateTime.Now.Ticks);
				ParameterParser parameters = new ParameterParser();
                // Draws a pattern index from 0 to 5.
                parameters.SetInt(r.Next(0, 6)); //type of a tiling pattern
                parameters.SetInt(r.Next(0, 2)); //order of a tiling pattern
                parameters.SetInt(r.Next(0, 1)); //direction of a tiling pattern
                return parameters.Buffer;
            }
        }
        private class Templates_TR_TileAlpha : TTemplates
        {
            public Templates_TR_TileAlpha()
			{
				_startDuration = TR_TileAlpha.START_DURATION;
				_endDuration = TR_TileAlpha.END_DURATION;
				_type = TR_TileAlpha.BASE_TRANSITION_ID;
			}
			public override string GetParameters()
			{
				Random r = new Random((int) DateTime.Now.Ticks);
				ParameterParser parameters = new ParameterParser();
                // Draws 0, 1 or 2 for the tile asymmetry.
                parameters.SetInt(r.Next(0, 3)); //asymetry of a tile
                return parameters.Buffer;
            }
        }
        private class Templates_TR_YouTubeStyle : TTemplates
        {
            public Templates_TR_YouTubeStyle()
			{
                _startDuration = TR_YouTubeStyle.START_DURATION;
                _endDuration = TR_YouTubeStyle.END_DURATION;
                _type = TR_YouTubeStyle.BASE_TRANSITION_ID;
            }
			public override string GetParameters()
			{
                Random r = new Random((int) DateTime.Now.Ticks);
				ParameterParser parameters = new ParameterParser();
                parameters.SetInt(r.Next(0, 2)); //YouTubeStyle transition direction
                return parameters.Buffer;
			}
        }
        /// <summary>
        /// Has no GetParameters override, so it hands on the base class's empty string.
        /// </summary>
        private class Templates_TR_Sparks : TTemplates
        {
            public Templates_TR_Sparks()
			{
                _startDuration = TR_Sparks.START_DURATION;
                _endDuration = TR_Sparks.END_DURATION;
                _type = TR_Sparks.BASE_TRANSITION_ID;
            }
        }
        private class Templates_TR_FallDown : TTemplates
        {
            public Templates_TR_FallDown()
			{
                _startDuration = TR_FallDown.START_DURATION;
                _endDuration = TR_FallDown.END_DURATION;
                _type = TR_FallDown.BASE_TRANSITION_ID;
            }
            public override string GetParameters()
			{
                Random r = new Random((int)DateTime.Now.Ticks);
				ParameterParser parameters = new ParameterParser();
                // Two separate draws, each 0 to 2: the first picks the motion and the second its
                // speed curve.
                parameters.SetInt(r.Next(0, 3)); //type of transition (fall down, up, push)
                parameters.SetInt(r.Next(0, 3)); //type of transition (fast, slow, slowlly in the end)
                return parameters.Buffer;
            }
        }
        private class Templates_TR_Blur : TTemplates
        {
            public Templates_TR_Blur()
			{
                _startDuration = TR_Blur.START_DURATION;
                _endDuration = TR_Blur.END_DURATION;
                _type = TR_Blur.BASE_TRANSITION_ID;
            }
			/// <summary>
			/// Overrides the type set in the constructor and returns 150 or 151 at random.
			/// </summary>
			public override int GetTransitionType()
			{
                Random r = new Random((int)DateTime.Now.Ticks);
                return r.Next(150, 152);
			}
			public override string GetParameters()
			{
                Random r = new Random((int)DateTime.Now.Ticks);
				ParameterParser parameters = new ParameterParser();
                parameters.SetInt(r.Next(0, 1)); //type of transition (blur, glide)
                return parameters.Buffer;
            }
        }
        private class Templates_TR_Television : TTemplates
        {
            public Templates_TR_Television()
			{
				_startDuration = TR_Television.START_DURATION;
                _endDuration = TR_Television.END_DURATION;
				_type = TR_Television.BASE_TRANSITION_ID;
			}
        }
        private class Templates_TR_Explosion : TTemplates
        {
            public Templates_TR_Explosion()
			{
                _startDuration = TR_Explosion.START_DURATION;
                _endDuration = TR_Explosion.END_DURATION;
                _type = TR_Explosion.BASE_TRANSITION_ID;
            }
        }

        #endregion
        /// <summary>
        /// Shared by all calls; Init clears and refills it on every Shuffle, so repeated shuffles
        /// don't pile up duplicates.
        /// </summary>
        private static List<TTemplates> _templates = new List<TTemplates>();

        public static void Shuffle()
        {
            Init();
            SEFile f = MainForm.Instance().getCurrentDoc();
            int origTransitionID = -1;
            // Holds the previous slide's end transition ID; it starts at -1 so that nothing comes
            // before the first slide.
            int revTransitionID = -1;
            Random random = new Random((int)System.DateTime.Now.Ticks);
            // With no slides the loop doesn't run and nothing changes.
            for (int i = 0; i < f.Slides.Count; ++i)
            {
                // The index runs from 0 to Count - 1; if Init kept no templates, Next(0, 0)
                // returns 0 and the list index below throws.
                int idx = random.Next(0, _templates.Count);
                TTemplates t = _templates[idx];
                //apply transition parameters
                origTransitionID = (f.Slides[i] as SESlide).StartTransitionID;
                // An ID of -1 means the slide has no start transition, so that write is skipped.
                if (origTransitionID != -1)
                {
                    SETransition tr = f.getTransition(origTransitionID);
                    // Type and parameters are requested separately, and for the 3D and blur
                    // templates the type is drawn again at this point.
                    tr.TypeID = t.GetTransitionType();
                    tr.Parameters = t.GetParameters();
                    tr.Duration = t._startDuration;
                    // The media list is cleared once the transition has been given its new type.
                    tr.ClearMediaList();
                }
                // The previous slide's end transition reuses template t but takes its end
                // duration. Example with slides A, B and C: the pass for B writes B's start and
                // A's end, and the pass for C writes C's start and B's end. C's end is never
                // written, because the loop stops before reading it back.
                if (revTransitionID != -1)
                {
                    SETransition tr = f.getTransition(revTransitionID);
                    tr.TypeID = t.GetTransitionType();
                    tr.Parameters = t.GetParameters();
                    tr.Duration = t._endDuration;
                    tr.ClearMediaList();
                }
                // Read only after both writes, so on the next pass it names this slide's end
                // transition.
                revTransitionID = (f.Slides[i] as SESlide).EndTransitionID;
            }
        }

        /// <summary>
        /// The order of the adds sets each template's list index; every kept template has the same
        /// chance of being picked by Shuffle.
        /// </summary>
        private static void Init()
        {
            _templates.Clear();
            //3D transitions
            TTemplates template = new Templates_TR_3DTransitions();
            AddTemplate(template);
            //crossdisolve
            template = new TTemplates();
            template._type = TR_CrossFade.BASE_TRANSITION_ID;
            template._startDuration = TR_CrossFade.START_DURATION;
            template._endDuration = TR_CrossFade.END_DURATION;
            AddTemplate(template);
            //glass
            template = new Templates_TR_Glass();
            AddTemplate(template);
            //melt
            template = new Templates_TR_Melt();
            AddTemplate(template);
            //panning
            template = new Templates_TR_Panning();
            AddTemplate(template);
            //paperroll
            template = new Templates_TR_PaperRoll();
            AddTemplate(template);
            //blinds
            template = new Templates_TR_Blinds();
            AddTemplate(template);
            //tilepatter
            template = new Templates_TR_TilePattern();
            AddTemplate(template);
            //tilealpha
            template = new Templates_TR_TileAlpha();
            AddTemplate(template);
            //youtubestyle
            template = new Templates_TR_YouTubeStyle();
            AddTemplate(template);
            //sparks
            template = new Templates_TR_Sparks();
            AddTemplate(template);
            //falldown
            template = new Templates_TR_FallDown();
            AddTemplate(template);
            //blur
            template = new Templates_TR_Blur();
            AddTemplate(template);
            //television
            template = new Templates_TR_Television();
            AddTemplate(template);
            //explosion
            template = new Templates_TR_Explosion();
            AddTemplate(template);
        }

        /// <summary>
        /// Only types that BaseTransition reports as available enter the list. For the 3D and blur
        /// templates the check uses a single random draw of the type ID.
        /// </summary>
        private static void AddTemplate(TTemplates t)
        {
            if (BaseTransition.IsAvailable(t.GetTransitionType()))
            {
                _templates.Add(t);
            }
        }
    }
}
