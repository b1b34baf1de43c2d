using System;
using System.Drawing;
using System.Reflection;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.Tools;
using f = GalleNia.Properties.Resources;


namespace GalleNia.Transitions
{
	/// <summary>
	/// Base for transition panels. A panel edits the duration and the parameter layout of the
	/// transitions it is given (the next slide's start transition and the current slide's end
	/// transition, either of which may be null); every edit is written to both. Subclasses give
	/// the default layout and add one row per edited parameter.
	/// </summary>
	public class BaseTransition : SEPanel
	{
		protected SETransition _in;
		protected SETransition _out;

		// Parameter layout, in the order the player reads it.
		private string[] _values;
		// Top of the next row.
		private int _y = 11;

		private SELabel _durationLabel;
		private SETrackbar _durationTrackbar;
		private SELabel _durationValueLabel;

		/// <summary>
		/// Reads the layout from the shown transition (the end one, or the start one when there
		/// is no end one), falling back to the defaults for empty or missing values, gives a
		/// transition without duration its type's default, and writes the layout back to both
		/// transitions so that it exists, as BaseBackground does, without an undo state.
		/// </summary>
		public BaseTransition (SETransition tIn, SETransition tOut, params string[] defaults)
		{
			_in = tIn;
			_out = tOut;
			_values = defaults;

			ParameterParser p = new ParameterParser (Shown.Parameters);
			for (int i = 0; i < _values.Length; i++) {
				string v = p.GetString ();
				if (v != "") {
					_values[i] = v;
				}
			}

			if (_in != null && _in.Duration == 0) {
				_in.Duration = GetDuration (_in.TypeID, true);
			}
			if (_out != null && _out.Duration == 0) {
				_out.Duration = GetDuration (_out.TypeID, false);
			}

			WriteParameters ();
			AddDurationRow ();
		}

		private SETransition Shown {
			get { return (_out != null) ? _out : _in; }
		}

		private void WriteParameters ()
		{
			ParameterParser p = new ParameterParser ();
			foreach (string v in _values) {
				p.SetString (v);
			}
			if (_in != null) {
				_in.Parameters = p.Buffer;
			}
			if (_out != null) {
				_out.Parameters = p.Buffer;
			}
		}

		/// <summary>
		/// Duration in tenths of a second, from 0.1 to 10 seconds.
		/// </summary>
		private void AddDurationRow ()
		{
			_durationLabel = new SELabel ();
			_durationTrackbar = new SETrackbar ();
			_durationValueLabel = new SELabel ();

			_durationLabel.Text = f.DurationLabel;
			_durationLabel.Location = new Point (13, _y + 4);

			_durationTrackbar.Minimum = 1;
			_durationTrackbar.Maximum = 100;
			_durationTrackbar.Location = new Point (132, _y);
			_durationTrackbar.Size = new Size (166, 45);
			_durationTrackbar.Value = Math.Max (1, Math.Min (100, Shown.Duration / 100));
			// Attached after the value is set, so loading writes nothing.
			_durationTrackbar.Clicked += delegate(object sender, EventArgs e) {
				SEFile.SaveUndoState ();
				int duration = _durationTrackbar.Value * 100;
				if (_in != null) {
					_in.Duration = duration;
				}
				if (_out != null) {
					_out.Duration = duration;
				}
				UpdateDurationText ();
			};

			_durationValueLabel.Location = new Point (304, _y + 4);
			UpdateDurationText ();

			Add (_durationLabel);
			Add (_durationTrackbar);
			Add (_durationValueLabel);
			NextRow (50);
		}

		private void UpdateDurationText ()
		{
			_durationValueLabel.Text = (Shown.Duration / 1000.0).ToString ("0.0") + " s";
		}

		private void NextRow (int height)
		{
			_y += height;
			this.Size = new Size (380, _y + 8);
		}

		/// <summary>
		/// Adds a labelled combo whose selected index is parameter <paramref name="index"/>.
		/// </summary>
		protected void AddComboBox (int index, string label, params string[] items)
		{
			SELabel l = new SELabel ();
			SEComboBox c = new SEComboBox ();
			l.Text = label;
			l.Location = new Point (13, _y + 3);
			c.Location = new Point (132, _y);
			c.Size = new Size (166, 21);
			foreach (string item in items) {
				c.AddItem (item);
			}

			int selected;
			if (int.TryParse (_values[index], out selected) && selected >= 0 && selected < items.Length) {
				c.SelectedIndex = selected;
			}

			c.Clicked += delegate(object sender, EventArgs e) {
				SEFile.SaveUndoState ();
				_values[index] = c.SelectedIndex.ToString ();
				WriteParameters ();
			};

			Add (l);
			Add (c);
			NextRow (27);
		}

		/// <summary>
		/// Adds a check box for parameter <paramref name="index"/>, stored as 1 or 0.
		/// </summary>
		protected void AddCheckBox (int index, string text)
		{
			SECheckBox c = new SECheckBox ();
			c.Text = text;
			c.Location = new Point (132, _y);
			c.Checked = (_values[index] == "1");
			// Clicked is raised on a user click only, so setting Checked above writes nothing.
			c.Clicked += delegate(object sender, EventArgs e) {
				SEFile.SaveUndoState ();
				_values[index] = c.Checked ? "1" : "0";
				WriteParameters ();
			};

			Add (c);
			NextRow (27);
		}

		// plugins management
		/// <summary>
		/// Returns the TR_ class whose BASE_TRANSITION_ID is the ID rounded down to tens, or null.
		/// When several classes match, the last one wins.
		/// </summary>
		private static Type FindClass (int id)
		{
			SEFactory factory = new SEFactory ();
			factory.Path = "GalleNia.Transitions";
			factory.ClassStart = "TR_";

			System.Collections.Generic.List<string> classesList = factory.getClasses ();

			Type found = null;
			for (int i = 0; i < classesList.Count; i++) {
				var type = Assembly.GetExecutingAssembly ().GetType (factory.Path + "." + classesList[i]);
				int value_id = (Int32)type.GetField ("BASE_TRANSITION_ID").GetValue (null);
				if (value_id == id / 10 * 10) {
					found = type;
				}
			}
			return found;
		}

		/// <summary>
		/// 0 (no transition) is always available. Any other ID is available when a TR_ class
		/// handles it and that class does not declare FULL_ONLY.
		/// </summary>
		public static bool IsAvailable (int id)
		{
			if (id == 0) {
				return true;
			}
			Type type = FindClass (id);
			return type != null && type.GetField ("FULL_ONLY") == null;
		}

		/// <summary>
		/// The START_DURATION or END_DURATION of the class that handles the type, in ms; 0 when no
		/// class handles it.
		/// </summary>
		public static int GetDuration (int typeId, bool isStart)
		{
			Type type = FindClass (typeId);
			if (type == null) {
				return 0;
			}
			return (Int32)type.GetField (isStart ? "START_DURATION" : "END_DURATION").GetValue (null);
		}
	}
}
