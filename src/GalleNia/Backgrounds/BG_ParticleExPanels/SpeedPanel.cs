/*
 * Edits six particle speed settings: speed, its variation, growth, and three random-influence
 * strengths for X, Y and Z. InitializeComponent builds the inputs, caps each at 10, gives growth a
 * floor of -10, and gives the three random strengths three decimal places with a 0.01 step. It
 * then wires each Changed event to a handler that calls the parent's CallValuesToParameter.
 * SetText fills the labels afterwards, and LoadParameters and SaveParameters transfer six floats
 * with a ParameterParser in one fixed order.
 */
using GalleNia.DataHandling;
using SEForms.Forms;
using System.Windows.Forms;
using System.Drawing;

using GalleNia.Properties;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
    public class SpeedPanel : SEPanel
    {
        /// <summary>親のフォーム</summary>
        private BG_ParticleEx _parent;

        #region コンポーネント

        /// <summary>「ランダム影響強度X」値</summary>
        private SENumericUpDown _randomSpeedXEdit;
        /// <summary>「ランダム影響強度X」ラベル</summary>
        private SELabel _randomSpeedXLAbel;

        /// <summary>「成長」値</summary>
        private SENumericUpDown _speedChangeEdit;
        /// <summary>「成長」ラベル</summary>
        private SELabel _speedChangeLabel;

        /// <summary>「変化量」値</summary>
        private SENumericUpDown _speedVariationEdit;
        /// <summary>「変化量」ラベル</summary>
        private SELabel _speedVariationLabel;

        /// <summary>「速度」値</summary>
        private SENumericUpDown _speedEdit;
        /// <summary>「速度」ラベル</summary>
        private SELabel _speedLabel;

        /// <summary>「ランダム影響強度Y」値</summary>
        private SENumericUpDown _randomSpeedYEdit;
        /// <summary>「ランダム影響強度Y」ラベル</summary>
        private SELabel _randomSpeedYLabel;

        /// <summary>「ランダム影響強度Z」値</summary>
        private SENumericUpDown _randomSpeedZEdit;
        /// <summary>「ランダム影響強度Z」ラベル</summary>
        private SELabel _randomSpeedZLabel;
        #endregion

        /// <summary>インスタンスを生成</summary>
        public SpeedPanel(BG_ParticleEx parent, int index)
        {
            // 受け取り
            _parent = parent;

            // 初期化
            InitializeComponent();
            // Follows InitializeComponent, because the labels it writes, including
            // _randomSpeedXLAbel, are created there.
            SetText();
        }

        /// <summary>テキストを割当て</summary>
        private void SetText()
        {
            _speedLabel.Text = Resources.ParticleSpeedLabel;
            _speedVariationLabel.Text = Resources.ParticleSpeedVariationLabel;
            _speedChangeLabel.Text = Resources.ParticleSpeedChangeLabel;
            _randomSpeedXLAbel.Text = Resources.ParticleSpeedRandomX;
            _randomSpeedYLabel.Text = Resources.ParticleSpeedRandomY;
            _randomSpeedZLabel.Text = Resources.ParticleSpeedRandomZ;
        }

        /// <summary>値を反映</summary>
        public void LoadParameters(ParameterParser p)
        {
            // The read order is speed, variation, growth, random X, Y, Z; the inputs are placed
            // top to bottom in that same order, although InitializeComponent constructs them in a
            // different order.
            _speedEdit.Value = p.GetFloat();
            _speedVariationEdit.Value = p.GetFloat();
            _speedChangeEdit.Value = p.GetFloat();
            // The random strengths show three decimals, so a value of 0.125 is shown in full,
            // while the other speed inputs show one decimal.
            _randomSpeedXEdit.Value = p.GetFloat();
            _randomSpeedYEdit.Value = p.GetFloat();
            _randomSpeedZEdit.Value = p.GetFloat();
        }

        /// <summary>値を保存</summary>
        public void SaveParameters(ParameterParser p)
        {
            // Writes in exactly the order LoadParameters reads; moving one line here without the
            // matching line there would shift every later value into the wrong field.
            p.SetFloat(_speedEdit.Value);
            p.SetFloat(_speedVariationEdit.Value);
            p.SetFloat(_speedChangeEdit.Value);
            // The three random strengths are written as floats like the rest, with no conversion.
            p.SetFloat(_randomSpeedXEdit.Value);
            p.SetFloat(_randomSpeedYEdit.Value);
            p.SetFloat(_randomSpeedZEdit.Value);
        }

        #region イベントハンドラ

        /// <summary>「速度」値変更時</summary>
        private void _speedEdit_ValueChanged(object sender, System.EventArgs e)
        {
            // Like the other five handlers, it only forwards the change to the parent.
            _parent.CallValuesToParameter();
        }

        /// <summary>「変化量」値変更時</summary>
        private void _speedVariationEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>「成長」値変更時</summary>
        private void _speedChangeEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>「ランダム影響強度X」値変更時</summary>
        private void _randomSpeedXEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>「ランダム影響強度Y」値変更時</summary>
        private void _randomSpeedYEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>「ランダム影響強度Z」値変更時</summary>
        private void _randomSpeedZEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }
        #endregion

        /// <summary>コンポーネントを初期化</summary>
        private void InitializeComponent()
        {
            _randomSpeedXEdit = new SENumericUpDown();
            _randomSpeedXLAbel = new SELabel();
            _speedChangeEdit = new SENumericUpDown();
            _speedChangeLabel = new SELabel();
            _speedVariationEdit = new SENumericUpDown();
            _speedVariationLabel = new SELabel();
            _speedEdit = new SENumericUpDown();
            _speedLabel = new SELabel();
            _randomSpeedYEdit = new SENumericUpDown();
            _randomSpeedYLabel = new SELabel();
            _randomSpeedZEdit = new SENumericUpDown();
            _randomSpeedZLabel = new SELabel();

            _randomSpeedXEdit.DecimalPlaces = 3;
            _randomSpeedXEdit.Increment = 0.01f;
            _randomSpeedXEdit.Location = new System.Drawing.Point(185, 91);
            _randomSpeedXEdit.Max = 10F;
            _randomSpeedXEdit.Size = new System.Drawing.Size(120, 20);
            _randomSpeedXEdit.Changed += new System.EventHandler(this._randomSpeedXEdit_ValueChanged);

            _randomSpeedXLAbel.AutoSize = true;
            _randomSpeedXLAbel.Location = new System.Drawing.Point(13, 93);
            _randomSpeedXLAbel.Size = new System.Drawing.Size(35, 13);

            _speedChangeEdit.DecimalPlaces = 1;
            _speedChangeEdit.Increment = 0.1f;
            _speedChangeEdit.Location = new System.Drawing.Point(185, 65);
            _speedChangeEdit.Max = 10F;
            _speedChangeEdit.Min = -10F;
            _speedChangeEdit.Size = new System.Drawing.Size(120, 20);
            _speedChangeEdit.Changed += new System.EventHandler(this._speedChangeEdit_ValueChanged);

            _speedChangeLabel.AutoSize = true;
            _speedChangeLabel.Location = new System.Drawing.Point(13, 67);
            _speedChangeLabel.Size = new System.Drawing.Size(35, 13);

            _speedVariationEdit.DecimalPlaces = 1;
            _speedVariationEdit.Increment = 0.1f;
            _speedVariationEdit.Location = new System.Drawing.Point(185, 39);
            _speedVariationEdit.Max = 10F;
            _speedVariationEdit.Size = new System.Drawing.Size(120, 20);
            _speedVariationEdit.Changed += new System.EventHandler(this._speedVariationEdit_ValueChanged);

            _speedVariationLabel.AutoSize = true;
            _speedVariationLabel.Location = new System.Drawing.Point(13, 41);
            _speedVariationLabel.Size = new System.Drawing.Size(35, 13);

            _speedEdit.DecimalPlaces = 1;
            _speedEdit.Increment = 0.1f;
            _speedEdit.Location = new System.Drawing.Point(185, 13);
            _speedEdit.Max = 10F;
            _speedEdit.Size = new System.Drawing.Size(120, 20);
            _speedEdit.Changed += new System.EventHandler(this._speedEdit_ValueChanged);

            _speedLabel.AutoSize = true;
            _speedLabel.Location = new System.Drawing.Point(13, 15);
            _speedLabel.Size = new System.Drawing.Size(35, 13);

            _randomSpeedYEdit.DecimalPlaces = 3;
            _randomSpeedYEdit.Increment = 0.01f;
            _randomSpeedYEdit.Location = new System.Drawing.Point(185, 117);
            _randomSpeedYEdit.Max = 10F;
            _randomSpeedYEdit.Size = new System.Drawing.Size(120, 20);
            _randomSpeedYEdit.Changed += new System.EventHandler(this._randomSpeedYEdit_ValueChanged);

            _randomSpeedYLabel.AutoSize = true;
            _randomSpeedYLabel.Location = new System.Drawing.Point(13, 119);
            _randomSpeedYLabel.Size = new System.Drawing.Size(35, 13);

            _randomSpeedZEdit.DecimalPlaces = 3;
            _randomSpeedZEdit.Increment = 0.01f;
            _randomSpeedZEdit.Location = new System.Drawing.Point(185, 143);
            _randomSpeedZEdit.Max = 10F;
            _randomSpeedZEdit.Size = new System.Drawing.Size(120, 20);
            _randomSpeedZEdit.Changed += new System.EventHandler(this._randomSpeedZEdit_ValueChanged);

            _randomSpeedZLabel.AutoSize = true;
            _randomSpeedZLabel.Location = new System.Drawing.Point(13, 145);
            _randomSpeedZLabel.Size = new System.Drawing.Size(35, 13);

            Add(_randomSpeedZEdit);
            Add(_randomSpeedZLabel);
            Add(_randomSpeedYEdit);
            Add(_randomSpeedYLabel);
            Add(_randomSpeedXEdit);
            Add(_randomSpeedXLAbel);
            Add(_speedChangeEdit);
            Add(_speedChangeLabel);
            Add(_speedVariationEdit);
            Add(_speedVariationLabel);
            Add(_speedEdit);
            Add(_speedLabel);

            Size = new System.Drawing.Size(500, 250);
        }
    }


}
