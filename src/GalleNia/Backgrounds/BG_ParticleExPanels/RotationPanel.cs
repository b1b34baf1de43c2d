/*
 * Holds two combo boxes and two whole-number inputs limited to -180 to 180 for a particle's
 * rotation settings. InitializeComponent builds the controls and hooks the combos' Clicked and the
 * inputs' Changed events to handlers that call the parent's CallValuesToParameter. SetText then
 * supplies the label text and the combo items. LoadParameters and SaveParameters exchange four
 * ints with a ParameterParser in a fixed order.
 */
using GalleNia.DataHandling;
using SEForms.Forms;
using System.Windows.Forms;
using System.Drawing;

using GalleNia.Properties;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
    public class RotationPanel : SEPanel
    {
        /// <summary>親のフォーム</summary>
        private BG_ParticleEx _parent;

        #region コンポーネント

        /// <summary>「回転パターン」コンボボックス</summary>
        private SEComboBox _modeCombo;

        /// <summary>「ベース値」数値入力</summary>
        private SENumericUpDown _valueEdit;

        /// <summary>「ベース値」ラベル</summary>
        private SELabel _valueLabel;

        /// <summary>「回転パターン」ラベル</summary>
        private SELabel _modeLabel;

        /// <summary>「水平揃え」コンボボックス</summary>
        private SEComboBox _horizontalAlignCombo;

        /// <summary>「回転補正値」数値入力</summary>
        private SENumericUpDown _circularMotionEdit;

        /// <summary>「回転補正値」ラベル</summary>
        private SELabel _circularMotionLabel;

        /// <summary>「水平揃え」ラベル</summary>
        private SELabel _horizontalAlignLabel;
        #endregion

        /// <summary>インスタンスを生成</summary>
        public RotationPanel(BG_ParticleEx parent, int index)
        {
            // 受け取り
            _parent = parent;

            // 初期化
            InitializeComponent();
            // Must follow InitializeComponent; it also fills both combo boxes, so they hold no
            // items until this runs.
            SetText();
        }

        /// <summary>テキストを割当て</summary>
        private void SetText()
        {
            _modeLabel.Text = Resources.ParticleRotationMode;
            // The order of these AddItem calls defines indices 0, 1 and 2, which are what gets
            // saved and loaded as the mode, so reordering them changes the meaning of stored
            // values.
            _modeCombo.AddItem(Resources.ParticleRotationMode0);
            _modeCombo.AddItem(Resources.ParticleRotationMode1);
            _modeCombo.AddItem(Resources.ParticleRotationMode2);

            _valueLabel.Text = Resources.ParticleRotationValue;

            _horizontalAlignLabel.Text = Resources.ParticleRotationHorizontalAlign;
            // Indices 0 and 1 from these two calls are the only alignment values SelectedIndex can
            // store.
            _horizontalAlignCombo.AddItem(Resources.ParticleRotationHorizontalAlign0);
            _horizontalAlignCombo.AddItem(Resources.ParticleRotationHorizontalAlign1);

            _circularMotionLabel.Text = Resources.ParticleRotationCircularMotion;
        }

        /// <summary>値を反映</summary>
        public void LoadParameters(ParameterParser p)
        {
            // The stored int is applied directly as SelectedIndex, so the items from SetText must
            // already be present; for example, a stored 2 selects the third mode entry.
            _modeCombo.SelectedIndex = p.GetInt();
            // The base value is read as an int; its edit accepts -180 to 180, the same range as
            // the correction value below.
            _valueEdit.Value = p.GetInt();
            _horizontalAlignCombo.SelectedIndex = p.GetInt();
            _circularMotionEdit.Value = p.GetInt();
        }

        /// <summary>値を保存</summary>
        public void SaveParameters(ParameterParser p)
        {
            // Same order as LoadParameters: mode, base value, alignment, correction value, all as
            // ints.
            p.SetInt(_modeCombo.SelectedIndex);
            // The cast truncates toward zero, so -45.7 would be written as -45.
            p.SetInt((int)_valueEdit.Value);
            p.SetInt(_horizontalAlignCombo.SelectedIndex);
            p.SetInt((int)_circularMotionEdit.Value);
        }

        #region イベントハンドラ

        /// <summary>「回転パターン」値変更時</summary>
        private void _modeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Wired to the combo's Clicked event in InitializeComponent, so it runs whenever that
            // event is raised.
            _parent.CallValuesToParameter();
        }

        /// <summary>「ベース値」値変更時</summary>
        private void _valueEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>「水平揃え」値変更時時</summary>
        private void _horizontalAlignCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>「回転補正値」値変更時</summary>
        private void _circularMotionEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }
        #endregion

        /// <summary>コンポーネントを初期化</summary>
        private void InitializeComponent()
        {
            _modeCombo = new SEComboBox();
            _valueEdit = new SENumericUpDown();

            _valueLabel = new SELabel();
            _modeLabel = new SELabel();

            _horizontalAlignCombo = new SEComboBox();
            _circularMotionEdit = new SENumericUpDown();

            _circularMotionLabel = new SELabel();
            _horizontalAlignLabel = new SELabel();

            _modeCombo.Location = new System.Drawing.Point(190, 13);
            _modeCombo.Size = new System.Drawing.Size(121, 21);
            _modeCombo.Clicked += new System.EventHandler(_modeCombo_SelectedIndexChanged);

            _valueEdit.Location = new System.Drawing.Point(191, 40);
            _valueEdit.Max = 180F;
            _valueEdit.Min = -180F;
            _valueEdit.Size = new System.Drawing.Size(120, 20);
            _valueEdit.Changed += new System.EventHandler(this._valueEdit_ValueChanged);

            _valueLabel.AutoSize = true;
            _valueLabel.Location = new System.Drawing.Point(19, 42);
            _valueLabel.Size = new System.Drawing.Size(89, 13);

            _modeLabel.AutoSize = true;
            _modeLabel.Location = new System.Drawing.Point(19, 16);
            _modeLabel.Size = new System.Drawing.Size(35, 13);

            _horizontalAlignCombo.Location = new System.Drawing.Point(190, 66);
            _horizontalAlignCombo.Size = new System.Drawing.Size(121, 21);
            _horizontalAlignCombo.Clicked += new System.EventHandler(_horizontalAlignCombo_SelectedIndexChanged);

            _circularMotionEdit.Location = new System.Drawing.Point(191, 93);
            _circularMotionEdit.Max = 180F;
            _circularMotionEdit.Min = -180F;
            _circularMotionEdit.Size = new System.Drawing.Size(120, 20);
            _circularMotionEdit.Changed += new System.EventHandler(this._circularMotionEdit_ValueChanged);

            _circularMotionLabel.AutoSize = true;
            _circularMotionLabel.Location = new System.Drawing.Point(19, 95);
            _circularMotionLabel.Size = new System.Drawing.Size(35, 13);

            _horizontalAlignLabel.AutoSize = true;
            _horizontalAlignLabel.Location = new System.Drawing.Point(19, 69);
            _horizontalAlignLabel.Size = new System.Drawing.Size(35, 13);

            Add(_horizontalAlignCombo);
            Add(_circularMotionEdit);
            Add(_circularMotionLabel);
            Add(_horizontalAlignLabel);
            Add(_modeCombo);
            Add(_valueEdit);
            Add(_valueLabel);
            Add(_modeLabel);

            Size = new System.Drawing.Size(500, 250);
        }

    }
}
