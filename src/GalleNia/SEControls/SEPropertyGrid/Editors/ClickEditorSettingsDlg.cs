/*
 * A modal dialog that edits where a TClick points. For the SLIDE target it shows a whole-number
 * picker bounded by the current document's slide count. For every other target it shows a text
 * box. SetText picks the title and labels by target. OK writes the entered value into _data._url
 * before closing, and the caller reads it back through getData.
 */
#region Using directives

using static GalleNia.DataHandling.SEObject;
using GalleNia.Properties;
using SEForms.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;
using GalleNia.DataHandling.Objects;


#endregion

namespace GalleNia.SEControls.SEPropertyGrid.Editors {
    internal class ClickEditorSettingsDlg : SEForm{

        #region member variables

        private SEButton _cancelButton;
        private SEButton _OkButton;
        private SELabel _labelMain;
        private SELabel _labelInfo;


        /// <summary>
        /// Shown only for the SLIDE target, with a range of 1 to the slide count; _valueUrl serves
        /// every other target.
        /// </summary>
        private SENumericUpDown _valueSlide;
        private SETextBox _valueUrl;

        /// <summary>
        /// The TClick given to the constructor; the OK handler writes its _url, and getData returns
        /// it.
        /// </summary>
        TClick _data;

        #endregion

        public TClick getData() {
            return _data;
        }

        /// <summary>
        /// InitializeComponent must run before SetText, because SetText assigns text to controls
        /// that InitializeComponent creates.
        /// </summary>
        public ClickEditorSettingsDlg(TClick data)
            : base(450, 200, false, false, MainForm.Instance()) {
            _data = data;

            InitializeComponent();
            SetText();
        }

        private void SetText() {
            _OkButton.Text = Resources.okLabel;
            _cancelButton.Text = Resources.cancelButton;

            // A target other than the four listed leaves the title and both labels without text.
            switch (_data._target) {
                case TClick.CLICK_BLANK:
                    Text = Resources.ClickTargetBlank;
                    _labelMain.Text = Resources.SettingsClickTagUrl;
                    _labelInfo.Text = Resources.SettingsClickTagUrlExample;

                    break;
                case TClick.CLICK_SELF:
                    Text = Resources.ClickTargetSelf;
                    _labelMain.Text = Resources.SettingsClickTagUrl;
                    _labelInfo.Text = Resources.SettingsClickTagUrlExample;

                    break;
                case TClick.SCRIPT:
                    Text = Resources.ClickTargetJavascript;
                    _labelMain.Text = Resources.ClickEditorJavascript;
                    _labelInfo.Text = Resources.ClickEditorJavascriptHelp;

                    break;
                case TClick.SLIDE:
                    Text = Resources.ClickTargetSlide;
                    _labelMain.Text = Resources.ClickEditorSlide;
                    _labelInfo.Text = Resources.ClickEditorSlideHelp;

                    break;
                default:
                    break;
            }

        }
        
        /// <summary>
        /// initialize the component. set defaults that could not be set with designer
        /// </summary>
        private void InitializeComponent() {
            // create components
            _cancelButton = new SEButton();
            _OkButton = new SEButton();
            _labelMain = new SELabel();
            _labelInfo = new SELabel();

            _valueSlide = new SENumericUpDown();
            _valueUrl = new SETextBox();



            //
            // _cancelButton
            // 
            _cancelButton.Location = new Point((450 - 94),
                                               (200 - 30));
            _cancelButton.Size = new Size(75, 23);
            _cancelButton.Clicked += delegate {
                DialogClosedWithOk = false;
                Close();
            };
            //
            // _OkButton
            // 
            _OkButton.Location = new Point(
                (450 - 173),
                (200 - 30));
            _OkButton.Size = new Size(75, 23);
            _OkButton.Clicked += delegate {

                if (_data._target == TClick.SLIDE) {
                    _data._url = ((int)_valueSlide.Value).ToString();
                }
                else if ((_data._target == TClick.CLICK_BLANK) || (_data._target == TClick.CLICK_SELF)) {
                    if (!_valueUrl.Text.StartsWith("http")) {
                        _data._url = "http://" + _valueUrl.Text;
                    }
                    else {
                        _data._url = _valueUrl.Text;
                    }
                }
                else {
                    _data._url = _valueUrl.Text;
                }
                DialogClosedWithOk = true;
                Close();
            };
            // 
            // _labelMain
            // 
            _labelMain.AutoSize = true;
            _labelMain.Location = new Point(10, 30);
            _labelMain.Size = new Size(35, 13);


            _valueSlide.Location = new Point((450 - 300), 30);
            _valueSlide.Size = new Size(274, 20);

            _valueUrl.Location = new Point(150, 30);
            _valueUrl.Size = new Size(274, 20);

            _labelInfo.AutoSize = false;

            _labelInfo.Location = new Point((450 - 300), 60);
            _labelInfo.Size = new Size(274, 100);


            if (_data._target == TClick.SLIDE) {
                _valueUrl.Visible = false;
                _valueSlide.Visible = true;
                _valueSlide.DecimalPlaces = 0;
                _valueSlide.Min = 1;
                _valueSlide.Max = MainForm.Instance().getCurrentDoc().Slides.Count;

                try {
                    _valueSlide.Value = int.Parse(_data._url);
                }
                catch (Exception) {
                    _valueSlide.Value = 1;
                }
            }
            else {
                _valueUrl.Visible = true;
                _valueSlide.Visible = false;
                _valueUrl.Text = _data._url;
            }


            Controls.Add(_valueUrl);
            Controls.Add(_valueSlide);
            Controls.Add(_labelInfo);
            Controls.Add(_labelMain);
            Controls.Add(_OkButton);
            Controls.Add(_cancelButton);
        }
    }
}
