/*
 * Edits an equalizer background: a back color, an equalizer color, a view shape and an amplitude.
 * getValues or initValues fill the fields and updateGUI shows them. The color handlers copy the
 * picked color into a field before calling ValuesToParameter. The view and amplitude combos are
 * read only in setValues, which maps their selected text back to numbers, writes the six color
 * channels and both codes, and sends the back color to MainForm.
 */
using System;
using System.Drawing;
using GalleNia.DataHandling;
using GalleNia.Properties;
using SEForms.Forms;

namespace GalleNia.Backgrounds
{
	public class BG_Equalizer : BaseBackground
	{
		Color _backColor;
		Color _equaColor;
		int _viewMode;
		int _amplitude;

        private SEColorControl _equaColorPictureBox;
        private SELabel _equaColorLabel;
        private SEColorControl _backColorPictureBox;
        private SEComboBox _viewComboBox;
        private SELabel _viewLabel;
        private SELabel _backColorLabel;
        private SEComboBox _amplitudeComboBox;
        private SELabel _amplitudeLabel;

		public BG_Equalizer() : base()
		{
			InitializeComponent();
			SetText();
		}

		public BG_Equalizer(SEBackground back) : base(back)
		{
			InitializeComponent();
			SetText();

			BaseBackgroundInit();
		}

		private void SetText()
		{
			_backColorLabel.Text = Resources.BackgroundColorLabel;
			_equaColorLabel.Text = Resources.EquaColorLabel;
			_viewLabel.Text = Resources.EquaViewLabel;
			
			// View codes follow ConvertViewMode: face is 0, side is 1 and moving is 2.
			_viewComboBox.AddItem(Resources.EquaViewFaceItem);
			_viewComboBox.AddItem(Resources.EquaViewSideItem);
			_viewComboBox.AddItem(Resources.EquaViewMovingItem);

			_amplitudeLabel.Text = Resources.Amplitude;
			
			// Display order differs from the stored codes. ConvertAmplitude maps Standard to 0 and
			// Amplitude1 through Amplitude6 to 1 through 6, so the first item, Amplitude6, is
			// stored as 6.
			_amplitudeComboBox.AddItem(Resources.Amplitude6);
			_amplitudeComboBox.AddItem(Resources.Amplitude5);
			_amplitudeComboBox.AddItem(Resources.Amplitude4);
			_amplitudeComboBox.AddItem(Resources.AmplitudeStandard);
			_amplitudeComboBox.AddItem(Resources.Amplitude1);
			_amplitudeComboBox.AddItem(Resources.Amplitude2);
			_amplitudeComboBox.AddItem(Resources.Amplitude3);	
		}

		private void _backColorPictureBox_ColorChanged(object sender, EventArgs e)
		{
			_backColor = _backColorPictureBox.Color;
			ValuesToParameter();
		}

		private void _equaColorPictureBox_ColorChanged(object sender, EventArgs e)
		{
			_equaColor = _equaColorPictureBox.Color;
			ValuesToParameter();
		}

		/// <summary>
		/// No field is updated here, because setValues reads the combo's selected item itself.
		/// </summary>
		private void _viewComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ValuesToParameter();
		}

		protected override void initValues()
		{
			_backColor = Color.FromArgb(0, 0, 0);
			_equaColor = Color.FromArgb(172, 89, 255);
			_viewMode = 0;
			_amplitude = 0;
		}

		protected override void updateGUI()
		{
			_backColorPictureBox.Color = _backColor;
			_equaColorPictureBox.Color = _equaColor;
			_viewComboBox.SelectedItem = ConvertViewMode(_viewMode);
			_amplitudeComboBox.SelectedItem = ConvertAmplitude(_amplitude);
		}

		protected override void getValues(ParameterParser p)
		{
			// The equalizer color comes first and the back color second, matching the order
			// setValues writes.
			int r = p.GetInt();
			int g = p.GetInt();
			int b = p.GetInt();
			_equaColor = Color.FromArgb(r, g, b);

			int br = p.GetInt();
			int bg = p.GetInt();
			int bb = p.GetInt();
			_backColor = Color.FromArgb(br, bg, bb);

			_viewMode = p.GetInt();
			_amplitude = p.GetInt();
		}

		protected override void setValues(ParameterParser p)
		{
			p.SetInt(_equaColor.R);
			p.SetInt(_equaColor.G);
			p.SetInt(_equaColor.B);
			p.SetInt(_backColor.R);
			p.SetInt(_backColor.G);
			p.SetInt(_backColor.B);
			// The selected text decides the stored code; no selection, or text that matches no
			// known item, gives 0.
			_viewMode = ConvertViewMode(_viewComboBox.SelectedItem);
			p.SetInt(_viewMode);
			_amplitude = ConvertAmplitude(_amplitudeComboBox.SelectedItem);
			p.SetInt(_amplitude);

			MainForm.Instance().setBackColor(_backColor);
		}

		public static void SetMediaList(SEBackground b)
		{
			// Only clears the list, so no media files are listed for this background.
			b.ClearMediaList();
		}

		/// <summary>
		/// Codes outside 0 to 2 give a placeholder text instead of an item name.
		/// </summary>
		private string ConvertViewMode(int r)
		{
			if (r == 0) return Resources.EquaViewFaceItem;
			else if (r == 1) return Resources.EquaViewSideItem;
			else if (r == 2) return Resources.EquaViewMovingItem;
			else return ("<UNKNOWN>");
		}

		private int ConvertViewMode(string r)
		{
			if (r == Resources.EquaViewFaceItem) return 0;
			else if (r == Resources.EquaViewSideItem) return 1;
			else if (r == Resources.EquaViewMovingItem) return 2;
			else return 0;
		}

		/// <summary>
		/// Example: a stored 5 selects Amplitude5, which is the second combo item; unknown codes
		/// give a placeholder text.
		/// </summary>
		private string ConvertAmplitude(int r)
		{
			if (r == 0) return Resources.AmplitudeStandard;
			else if (r == 1) return Resources.Amplitude1;
			else if (r == 2) return Resources.Amplitude2;
			else if (r == 3) return Resources.Amplitude3;
			else if (r == 4) return Resources.Amplitude4;
			else if (r == 5) return Resources.Amplitude5;
			else if (r == 6) return Resources.Amplitude6;
			else return ("<UNKNOWN>");
		}

		private int ConvertAmplitude(string r)
		{
			if (r == Resources.AmplitudeStandard) return 0;
			else if (r == Resources.Amplitude1) return 1;
			else if (r == Resources.Amplitude2) return 2;
			else if (r == Resources.Amplitude3) return 3;
			else if (r == Resources.Amplitude4) return 4;
			else if (r == Resources.Amplitude5) return 5;
			else if (r == Resources.Amplitude6) return 6;
			else return 0;
		}

		private void _amplitudeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ValuesToParameter();
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// The label texts set here are replaced by SetText, which runs right after this method in
        /// both constructors.
        /// </summary>
        private void InitializeComponent()
        {
            this._equaColorPictureBox = new SEForms.Forms.SEColorControl();
            this._equaColorLabel = new SEForms.Forms.SELabel();
            this._backColorPictureBox = new SEForms.Forms.SEColorControl();
            this._viewComboBox = new SEForms.Forms.SEComboBox();
            this._viewLabel = new SEForms.Forms.SELabel();
            this._backColorLabel = new SEForms.Forms.SELabel();
            this._amplitudeComboBox = new SEForms.Forms.SEComboBox();
            this._amplitudeLabel = new SEForms.Forms.SELabel();

            this._equaColorPictureBox.Location = new System.Drawing.Point(132, 37);
            this._equaColorPictureBox.Size = new System.Drawing.Size(109, 21);
            this._equaColorPictureBox.ColorChanged += new System.EventHandler(this._equaColorPictureBox_ColorChanged);

            this._equaColorLabel.AutoSize = true;
            this._equaColorLabel.Location = new System.Drawing.Point(6, 37);
            this._equaColorLabel.Size = new System.Drawing.Size(56, 13);
            this._equaColorLabel.Text = "First Color:";

            this._backColorPictureBox.Location = new System.Drawing.Point(132, 8);
            this._backColorPictureBox.Size = new System.Drawing.Size(109, 21);
            this._backColorPictureBox.ColorChanged += new System.EventHandler(this._backColorPictureBox_ColorChanged);


            this._viewComboBox.Location = new System.Drawing.Point(132, 61);
            this._viewComboBox.Size = new System.Drawing.Size(166, 21);
            this._viewComboBox.Clicked += new System.EventHandler(this._viewComboBox_SelectedIndexChanged);

            this._viewLabel.AutoSize = true;
            this._viewLabel.Location = new System.Drawing.Point(6, 64);
            this._viewLabel.Size = new System.Drawing.Size(41, 13);
            this._viewLabel.Text = "Shape:";

            this._backColorLabel.AutoSize = true;
            this._backColorLabel.Location = new System.Drawing.Point(6, 8);
            this._backColorLabel.Size = new System.Drawing.Size(56, 13);
            this._backColorLabel.Text = "First Color:";

            this._amplitudeComboBox.Location = new System.Drawing.Point(132, 88);
            this._amplitudeComboBox.Size = new System.Drawing.Size(166, 21);
            this._amplitudeComboBox.Clicked += new System.EventHandler(this._amplitudeComboBox_SelectedIndexChanged);

            this._amplitudeLabel.AutoSize = true;
            this._amplitudeLabel.Location = new System.Drawing.Point(6, 91);
            this._amplitudeLabel.Size = new System.Drawing.Size(41, 13);
            this._amplitudeLabel.Text = "Shape:";


            // add components to form
            Add(this._amplitudeComboBox);
            Add(this._amplitudeLabel);
            Add(this._equaColorPictureBox);
            Add(this._equaColorLabel);
            Add(this._backColorPictureBox);
            Add(this._viewComboBox);
            Add(this._viewLabel);
            Add(this._backColorLabel);

            // initialize Form
            this.Size = new System.Drawing.Size(301, 129);
        }
        #endregion

		public static int BASE_BACKGROUND_ID = 10;
    }
}
