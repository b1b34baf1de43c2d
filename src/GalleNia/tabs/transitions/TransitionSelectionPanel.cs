/*
 * Lists the selectable slide transitions by numeric ID, name and icon, and tells the base list
 * which IDs the transition registry reports as unavailable. Choosing one writes its ID into the
 * affected transitions and clears their parameters. It then builds the matching properties panel
 * through reflection. One variant edits a slide's start transition. The other edits the slide's
 * end transition together with the next slide's start transition.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Reflection;
using SEForms.Forms;

namespace GalleNia.tabs.transitions
{
	class TransitionSelectionPanel : GalleNia.tabs.common.BaseSelectionPanel
	{
		/// <summary>
		/// True for the variant that edits the current slide's start transition.
		/// </summary>
		bool _isInitial;

		public TransitionSelectionPanel(bool isInitial)
			: base( GalleNia.Properties.Resources.TitleTransitionChoice,
				GalleNia.Properties.Resources.TitleTransitionProperties,
				GalleNia.Properties.Resources.icon_transition )
		{
			_isInitial = isInitial;
			// In initial mode this title replaces the one given to the base constructor; otherwise
			// the same title is set again.
			if (_isInitial)
			{
				Title = GalleNia.Properties.Resources.TitleInitialTransitionChoice;
			}
			else
			{
				Title = GalleNia.Properties.Resources.TitleTransitionChoice;
			}

			// IDs are grouped in tens, for example 20 to 24 and 150 to 152, because
			// OnSelectionChange finds the panel class by the ID rounded down to a multiple of ten.
			// The items appear in the order of these calls, not in ID order.
			addTransition(0, GalleNia.Properties.Resources.tranStyleNone, GalleNia.Properties.Resources.Icon_transition_none);
			addTransition(10, GalleNia.Properties.Resources.tranStyleFade, GalleNia.Properties.Resources.Icon_transition_fade);

			addTransition(140, GalleNia.Properties.Resources.tranStyleCrossFade, GalleNia.Properties.Resources.Icon_transition_fade);

			addTransition(20, GalleNia.Properties.Resources.tranStyle3DFlip0, GalleNia.Properties.Resources.Icon_transition_3dvert);
			addTransition(21, GalleNia.Properties.Resources.tranStyle3DFlip1, GalleNia.Properties.Resources.Icon_transition_3dhorz);
			addTransition(22, GalleNia.Properties.Resources.tranStyle3DFlip2, GalleNia.Properties.Resources.Icon_transition_3dwin);

			addTransition(23, GalleNia.Properties.Resources.tranStyle3DFlip3, GalleNia.Properties.Resources.Icon_transition_3drot1);
			addTransition(24, GalleNia.Properties.Resources.tranStyle3DFlip4, GalleNia.Properties.Resources.Icon_transition_3drot2);

			addTransition(30, GalleNia.Properties.Resources.tranStyleGlass, GalleNia.Properties.Resources.Icon_transition_glass);
			addTransition(40, GalleNia.Properties.Resources.tranStyleMelt, GalleNia.Properties.Resources.Icon_transition_melt);
			addTransition(50, GalleNia.Properties.Resources.tranStylePanning, GalleNia.Properties.Resources.Icon_transition_panning);
			addTransition(70, GalleNia.Properties.Resources.tranStylePaperRoll, GalleNia.Properties.Resources.Icon_transition_paperroll);
			addTransition(80, GalleNia.Properties.Resources.tranStyleBlinds, GalleNia.Properties.Resources.Icon_transition_windowsblin);
			addTransition(110, GalleNia.Properties.Resources.tranStyleTilePattern, GalleNia.Properties.Resources.Icon_transition_tilepattern);

			addTransition(90, GalleNia.Properties.Resources.tranStyleTileAlpha, GalleNia.Properties.Resources.Icon_transition_tilealpha);
			addTransition(100, GalleNia.Properties.Resources.tranStyleYouTubeStyle, GalleNia.Properties.Resources.Icon_transition_youtube);

			addTransition(120, GalleNia.Properties.Resources.tranStyleSparks, GalleNia.Properties.Resources.Icon_transition_sparks);
			addTransition(130, GalleNia.Properties.Resources.tranStyleFallDown, GalleNia.Properties.Resources.Icon_transition_falldown);

			addTransition(170, GalleNia.Properties.Resources.tranStyleDoor, GalleNia.Properties.Resources.Icon_transition_door);
			addTransition(180, GalleNia.Properties.Resources.tranStyleCube, GalleNia.Properties.Resources.Icon_transition_cube);
			addTransition(190, GalleNia.Properties.Resources.tranStyleFlipPage, GalleNia.Properties.Resources.Icon_transition_flippage);
			addTransition(300, GalleNia.Properties.Resources.tranStyleNextPage, GalleNia.Properties.Resources.Icon_transition_nextpage);

			addTransition(150, GalleNia.Properties.Resources.tranStyleBlur, GalleNia.Properties.Resources.Icon_transition_blur);
			addTransition(151, GalleNia.Properties.Resources.tranStyleGlow, GalleNia.Properties.Resources.Icon_transition_glow);
			addTransition(152, GalleNia.Properties.Resources.tranStyleGrayScale, GalleNia.Properties.Resources.Icon_transition_grayscale);
			addTransition(160, GalleNia.Properties.Resources.tranStyleTelevision, GalleNia.Properties.Resources.Icon_transition_television);
			addTransition(60, GalleNia.Properties.Resources.tranStyleExplosion, GalleNia.Properties.Resources.Icon_transition_explosion);
		}

		protected void addTransition(int id, string txt, System.Drawing.Image icon)
		{
			// The last argument is true when BaseTransition.IsAvailable rejects the ID.
			addItem(id, txt, icon, !GalleNia.Transitions.BaseTransition.IsAvailable(id));
		}

		/// <summary>
		/// In initial mode only the current slide's start transition changes. Otherwise the current
		/// slide's end transition and the next slide's start transition both take the new ID, so
		/// the two sides of the boundary match. A changed type clears Parameters so values from the
		/// previous type are not carried over; an unchanged type keeps them.
		/// </summary>
		protected override SEPanel OnSelectionChange(int id)
		{
			DataHandling.SETransition transitionIn = null;
			DataHandling.SETransition transitionOut = null;
			if (_isInitial)
			{
				transitionIn = CurrentFile.getTransition(CurrentFile.Slides[CurrentSlide].StartTransitionID);
			}
			else
			{
				// On the last slide there is no next slide, so transitionIn stays null and only
				// the outgoing transition changes.
				if ((int)CurrentSlide + 1 < CurrentFile.Slides.Count)
				{
					transitionIn = CurrentFile.getTransition(CurrentFile.Slides[CurrentSlide + 1].StartTransitionID);
				}

				transitionOut = CurrentFile.getTransition(CurrentFile.Slides[CurrentSlide].EndTransitionID);
			}

			if (transitionIn != null && transitionIn.TypeID != id)
			{
				transitionIn.TypeID = id;
				transitionIn.Parameters = "";
			}
			if (transitionOut != null && transitionOut.TypeID != id)
			{
				transitionOut.TypeID = id;
				transitionOut.Parameters = "";
			}
			// Unavailable IDs get no properties panel, although their ID has already been stored
			// above.
			if (GalleNia.Transitions.BaseTransition.IsAvailable(id))
			{ // we are in a transition page, we should show a properties panel
				// for this specific transition
				Tools.SEFactory f = new Tools.SEFactory();
				f.Path = "GalleNia.Transitions";
				f.ClassStart = "TR_";
				// Each TR_ class under GalleNia.Transitions needs a static BASE_TRANSITION_ID
				// field and a public constructor taking (in, out) transitions, either of which may
				// be null.
				List<string> l = f.getClasses();

				Assembly ass = Assembly.GetExecutingAssembly();
				// The first class whose BASE_TRANSITION_ID equals the ID rounded down to tens is
				// used; with integer division 152 / 10 * 10 is 150. If no class matches, the
				// method returns null.
				for (int i = 0; i < l.Count; i++)
				{
					Type t = ass.GetType(f.Path + "." + l[i]);
					// GetValue(null) works only on a static field, and the cast requires the field
					// to hold an int.
					int this_id = (int)(t.GetField("BASE_TRANSITION_ID").GetValue(null));
					if (this_id == id/10*10 )
					{
						object[] args = new object[2];
						args[0] = transitionIn;
						args[1] = transitionOut;
						// The class is looked up case-sensitively and built with its public
						// constructor; transitionIn and transitionOut are passed in that order.
						return (SEPanel)ass.CreateInstance(f.Path + "." + l[i], false, BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, args, null, null);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Reads back the type to show as selected: the current slide's start transition in initial
		/// mode, otherwise its end transition. Only the current slide is read.
		/// </summary>
		protected override int GetSelectedType()
		{
			DataHandling.SETransition transition = null;
			DataHandling.SESlide slide = CurrentFile.Slides[CurrentSlide];

			if (_isInitial)
			{
				transition = CurrentFile.getTransition(slide.StartTransitionID);
			}
			else
			{
				transition = CurrentFile.getTransition(slide.EndTransitionID);
			}

			return transition.TypeID;
		}
	}

	/// <summary>
	/// Fixes the mode to editing a slide's start transition.
	/// </summary>
	class InitialTransitionSelectionPanel : TransitionSelectionPanel
	{
		public InitialTransitionSelectionPanel()
			: base(true)
		{
		}
	}

	/// <summary>
	/// Fixes the mode to editing a slide's end transition and the next slide's start transition.
	/// </summary>
	class StandardTransitionSelectionPanel : TransitionSelectionPanel
	{
		public StandardTransitionSelectionPanel()
			: base(false)
		{
		}
	}
}
