/*
 * A panel of five radio buttons that chooses a screen aspect ratio: automatic, 4:3, 16:10, 16:9 or
 * a custom number. The choice is kept in _ratio as a negative code for a preset or a positive
 * ratio for custom. Clicking a button sets _ratio and calls SetEnable, which enables the custom
 * label and box only for a positive ratio and loads the box with that ratio. Reading Ratio while
 * custom is checked takes the box's current number, so typed edits are picked up without a change
 * handler.
 */
using System;
using SEForms.Forms;

namespace GalleNia
{
    class ScreenFormatTabCtrl : SEPanel
    {
        private float _ratio; //-1 auto, -2 4:3, -3 16:10, -4 16:9, >0 custom

        public float Ratio
        {
            // Only the custom case is read again from the box. For a preset the stored code is
            // returned as is, for example -4 for 16:9.
            get
            {
                if (_radioCustom.Checked)
                    _ratio = (float)_customValue.Value;
                return _ratio;
            }
            set
            {
                // An exact float comparison picks the button. Any value other than -1 to -4,
                // including 0 and other negatives, checks the custom button.
                _ratio = value;
                if (_ratio == -1f)
                    _radioAuto.Checked = true;
                else if (_ratio == -2f)
                    _radio4_3.Checked = true;
                else if (_ratio == -3f)
                    _radio16_10.Checked = true;
                else if (_ratio == -4f)
                    _radio16_9.Checked = true;
                else
                    _radioCustom.Checked = true;
                // Puts the caller's value back in case checking a button above runs one of the
                // click handlers, each of which overwrites _ratio before SetEnable uses it.
                _ratio = value;
                // For a non-positive value that matched no preset, such as 0, SetEnable disables
                // the box and fills it with 4/3. Because custom is checked, Ratio then reads back
                // about 1.33.
                SetEnable();
            }
        }

        SERadioButton _radioAuto = new SERadioButton();
        SERadioButton _radio4_3 = new SERadioButton();
        SERadioButton _radio16_10 = new SERadioButton();
        SERadioButton _radio16_9 = new SERadioButton();
        SERadioButton _radioCustom = new SERadioButton();
        SELabel _customLabel = new SELabel();
        SENumericUpDown _customValue = new SENumericUpDown();

        public ScreenFormatTabCtrl()
        {
            Initialize();
            SetText();
        }

        private void Initialize()
        {
            int x = 10;
            // Rows are 24 px apart: the buttons sit at y 24 to 120, and the custom label and box
            // sit one row lower plus 10, at y 154.
            int dy = 24;

            _radioAuto.Location = new System.Drawing.Point(x, dy);
            _radioAuto.Size = new System.Drawing.Size(85, 17);
            _radio4_3.Location = new System.Drawing.Point(x, 2 * dy);
            _radio4_3.Size = new System.Drawing.Size(85, 17);
            _radio16_10.Location = new System.Drawing.Point(x, 3 * dy);
            _radio16_10.Size = new System.Drawing.Size(85, 17);
            _radio16_9.Location = new System.Drawing.Point(x, 4 * dy);
            _radio16_9.Size = new System.Drawing.Size(85, 17);
            _radioCustom.Location = new System.Drawing.Point(x, 5 * dy);
            _radioCustom.Size = new System.Drawing.Size(85, 17);

            _customLabel.AutoSize = true;
            _customLabel.Location = new System.Drawing.Point(x + 30, 6 * dy + 10);
            _customLabel.Size = new System.Drawing.Size(85, 17);
            _customValue.Location = new System.Drawing.Point(x + 180, 6 * dy + 10);
            _customValue.Size = new System.Drawing.Size(85, 22);
            _customValue.Increment = 0.1f;

            Add(_radioAuto);
            Add(_radio4_3);
            Add(_radio16_10);
            Add(_radio16_9);
            Add(_radioCustom);
            Add(_customLabel);
            Add(_customValue);

            _radioAuto.Clicked += new EventHandler(_radioAuto_CheckedChanged);
            _radio4_3.Clicked += new EventHandler(_radio4_3_CheckedChanged);
            _radio16_10.Clicked += new EventHandler(_radio16_10_CheckedChanged);
            _radio16_9.Clicked += new EventHandler(_radio16_9_CheckedChanged);
            _radioCustom.Clicked += new EventHandler(_radioCustom_CheckedChanged);

            // Each button is linked by GroupedWith to each of the other four, with one call per
            // ordered pair, 20 calls in all.
            _radioAuto.GroupedWith(_radio4_3);
            _radioAuto.GroupedWith(_radio16_9);
            _radioAuto.GroupedWith(_radio16_10);
            _radioAuto.GroupedWith(_radioCustom);
            _radio4_3.GroupedWith(_radioAuto);
            _radio4_3.GroupedWith(_radio16_9);
            _radio4_3.GroupedWith(_radio16_10);
            _radio4_3.GroupedWith(_radioCustom);
            _radio16_9.GroupedWith(_radio4_3);
            _radio16_9.GroupedWith(_radioAuto);
            _radio16_9.GroupedWith(_radio16_10);
            _radio16_9.GroupedWith(_radioCustom);
            _radio16_10.GroupedWith(_radio4_3);
            _radio16_10.GroupedWith(_radio16_9);
            _radio16_10.GroupedWith(_radioAuto);
            _radio16_10.GroupedWith(_radioCustom);
            _radioCustom.GroupedWith(_radio4_3);
            _radioCustom.GroupedWith(_radio16_9);
            _radioCustom.GroupedWith(_radio16_10);
            _radioCustom.GroupedWith(_radioAuto);

            // The custom range is 1.33 to 10 with two decimals. The 4/3 value that SetEnable uses,
            // about 1.3333, lies just above the minimum.
            _customValue.Min = 1.33f;
            _customValue.Max = 10f;
            _customValue.DecimalPlaces = 2;
        }

        /// <summary>
        /// Switching to custom starts from 4:3 as a positive ratio, so SetEnable enables the box
        /// and shows about 1.33.
        /// </summary>
        private void _radioCustom_CheckedChanged(object sender, EventArgs e)
        {
            _ratio = 4f / 3f;
            SetEnable();
        }

        private void _radio16_9_CheckedChanged(object sender, EventArgs e)
        {
            _ratio = -4f;
            SetEnable();
        }

        private void _radio16_10_CheckedChanged(object sender, EventArgs e)
        {
            _ratio = -3f;
            SetEnable();
        }

        private void _radio4_3_CheckedChanged(object sender, EventArgs e)
        {
            _ratio = -2f;
            SetEnable();
        }

        private void _radioAuto_CheckedChanged(object sender, EventArgs e)
        {
            _ratio = -1f;
            SetEnable();
        }

        private void SetText()
        {
            _radioAuto.Text = Properties.Resources.RatioAuto;
            _radio4_3.Text = Properties.Resources.Ratio_43;
            _radio16_9.Text = Properties.Resources.Ratio_169;
            _radio16_10.Text = Properties.Resources.Ratio_1610;
            _radioCustom.Text = Properties.Resources.Ratio_Custom;
            _customLabel.Text = Properties.Resources.Ratio_CustomLabel;
        }

        /// <summary>
        /// Both branches give the box a value, the ratio for custom or 4/3 for a preset, so a
        /// disabled box never keeps an old custom number.
        /// </summary>
        private void SetEnable()
        {
            if (_ratio > 0f)
            {
                _customValue.Value = _ratio;
                _customLabel.Enabled = true;
                _customValue.Enabled = true;
            }
            else
            {
                _customValue.Value = 4f / 3f;
                _customLabel.Enabled = false;
                _customValue.Enabled = false;
            }
        }
    }
}
