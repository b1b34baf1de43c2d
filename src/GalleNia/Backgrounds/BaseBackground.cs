/*
 * Base for background property panels: a subclass holds an SEBackground and, through four virtual
 * hooks, fills its controls from the background's parameter string and writes control values back
 * into it. BaseBackgroundInit loads the values while two flags hold back the write-back and the
 * undo save that control changes would otherwise cause, then writes once so the string is filled.
 * Static helpers find BG_ classes in this assembly by reflection and match them to a background ID
 * by its tens.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.Tools;
using GalleNia.tabs.common;


namespace GalleNia.Backgrounds
{
	public class BaseBackground : SEPanel
	{
	
		/// <summary>
		/// True while SetValues pushes stored values into the controls; ValuesToParameter ignores
		/// calls made during that time.
		/// </summary>
		protected bool _bSettingValues;
		/// <summary>
		/// True during BaseBackgroundInit, so the write-back there saves no undo state.
		/// </summary>
		protected bool _bInInit;

		protected SEBackground _bg;

		public BaseBackground ()
		{
			_bg = null;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GalleNia.Backgrounds.BaseBackground"/> class.
		/// </summary>
		/// <param name='bg'>
		/// Bg.
		/// </param>	
		public BaseBackground (SEBackground bg)
		{
			_bg = bg;
		}

		protected void BaseBackgroundInit ()
		{

			_bInInit = true;
			// Needs _bg set, since SetValues reads _bg.Parameters; only the SEBackground
			// constructor sets it.
			SetValues ();
			_bInInit = false;
		}

		private void SetValues ()
		{
			_bSettingValues = true;
			ParameterParser p = null;
			p = new ParameterParser (_bg.Parameters);
			
			/* default values when none are found */
			if (_bg.Parameters == null || _bg.Parameters == "") {
				// Null or empty parameters take the subclass defaults instead of being parsed.
				initValues ();
			} else {
				getValues (p);
			}

			updateGUI ();

			// Cleared before the write below, otherwise ValuesToParameter would return without
			// storing anything.
			_bSettingValues = false;

			// we write the values to the file so we are sure it exists
			ValuesToParameter ();
		}
		
		protected void ValuesToParameter ()
		{
			
			if (_bSettingValues) {
				return;
			}
			
			// Outside init, every write-back first saves undo state.
			if (!_bInInit)
				GalleNia.DataHandling.SEFile.SaveUndoState ();
				
			ParameterParser p = new ParameterParser ();
			setValues (p);
			// The whole string is rebuilt from setValues on each call.
			_bg.Parameters = p.Buffer;
			
		}
		
		protected virtual void initValues ()
		{
		}

		protected virtual void updateGUI ()
		{
		}

		protected virtual void getValues (ParameterParser p)
		{
		}

		protected virtual void setValues (ParameterParser p)
		{
		}
		
		public virtual BackgroundList.BGThumbnail GetBGThumnail ()
		{
			return null;	
		}
		
		// plugins management
		public static void OnLoad (int id)
		{
			// Plugins are classes in this assembly under GalleNia.Backgrounds whose names start
			// with BG_. Each needs a public static BASE_BACKGROUND_ID.
			SEFactory factory = new SEFactory ();
			factory.Path = "GalleNia.Backgrounds";
			factory.ClassStart = "BG_";
			
			System.Collections.Generic.List<string> classesList = factory.getClasses ();
			
			for (int i = 0; i < classesList.Count; i++) {
				var type = Assembly.GetExecutingAssembly ().GetType (factory.Path + "." + classesList[i]);
				//Attributes
				System.Reflection.FieldInfo field_type = type.GetField ("BASE_BACKGROUND_ID");
				
				//Methodes
				int value_id = (Int32)field_type.GetValue (null);
				
				// id / 10 * 10 drops the units digit: id 23 matches a class whose
				// BASE_BACKGROUND_ID is 20.
				if (value_id == id / 10 * 10) {
					//on cherche la methode execute
					System.Reflection.MethodInfo method = type.GetMethod ("OnLoad");
					// Invoked with no target and no arguments, so the method must be static and
					// parameterless.
					if (method != null) {
						//on execute
						method.Invoke (null, null);
					}
				}
			}	
			
		}

		public static bool IsAvailable (int id)
		{
			bool isFull = false;
			SEFactory factory = new SEFactory ();
			factory.Path = "GalleNia.Backgrounds";
			factory.ClassStart = "BG_";
			
			System.Collections.Generic.List<string> classesList = factory.getClasses ();
			
			for (int i = 0; i < classesList.Count; i++) {
				var type = Assembly.GetExecutingAssembly ().GetType (factory.Path + "." + classesList[i]);
				//Attributes
				System.Reflection.FieldInfo field_type = type.GetField ("BASE_BACKGROUND_ID");
				System.Reflection.FieldInfo field_full = type.GetField ("FULL_ONLY");
				//Methodes
				int value_id = (Int32)field_type.GetValue (null);
				// Ends up true when the matching class lacks a FULL_ONLY field, and false when it
				// has one or when no class matches; with several matches the last one decides.
				if (value_id == id / 10 * 10) {
					if (field_full != null) {
						isFull = false;
					} else {
						isFull = true;			
					}
				}
			}
			return isFull;	
		}

		protected bool HasPropertyGUI ()
		{
			// The units digit of TypeID decides: 23 gives 3, so true; 27 gives 7, so false.
			return (_bg.TypeID - _bg.TypeID / 10 * 10 < 5);

		}
	}
}
