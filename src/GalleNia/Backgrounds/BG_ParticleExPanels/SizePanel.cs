/*
 * Edits four particle size settings, each as a one-decimal float input with a 0.1 step.
 * InitializeComponent creates the inputs and labels and wires each Changed event to a handler that
 * calls the parent's CallValuesToParameter. SetText then assigns the label text. LoadParameters
 * and SaveParameters move the four floats to and from a ParameterParser in the same fixed order.
 */
using GalleNia.DataHandling;
using SEForms.Forms;
using System.Windows.Forms;
using System.Drawing;

using GalleNia.Properties;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
    public class SizePanel : SEPanel
    {
        /// <summary>親のフォーム</summary>
        private BG_ParticleEx _parent;

        #region コンポーネント

        /// <summary>「初期サイズ」ラベル</summary>
        private SELabel _initialSizeLabel;
        /// <summary>「初期サイズ」値</summary>
        private SENumericUpDown _initialSizeEdit;

        /// <summary>「変化量」値</summary>
        private SENumericUpDown _sizeVariationEdit;
        /// <summary>「変化量」ラベル</summary>
        private SELabel _sizeVariationLabel;

        /// <summary>「成長」値</summary>
        private SENumericUpDown _sizeChangeEdit;
        /// <summary>「成長」ラベル</summary>
        private SELabel _sizeChangeLabel;

        /// <summary>「最大サイズ」値</summary>
        private SENumericUpDown _maxSizeEdit;
        /// <summary>「最大サイズ」ラベル</summary>
        private SELabel _maxSizeLabel;
        #endregion

        /// <summary>インスタンスを生成</summary>
        public SizePanel(BG_ParticleEx parent, int index)
        {
            // 受け取り
            _parent = parent;

            // 初期化
            InitializeComponent();
            // The labels are created in InitializeComponent, so this call has to come second.
            SetText();
        }

        /// <summary>テキストを割当て</summary>
        private void SetText()
        {
            _initialSizeLabel.Text = Resources.ParticleInitialSizeLabel;
            _maxSizeLabel.Text = Resources.ParticleMaxSizeLabel;
            _sizeChangeLabel.Text = Resources.ParticleChangeSizeLabel;
            _sizeVariationLabel.Text = Resources.ParticleVariationSizeLabel;
        }

        /// <summary>値を反映</summary>
        public void LoadParameters(ParameterParser p)
        {
            // The order here (initial size, variation, growth, maximum) is the stored layout, and
            // SaveParameters writes in the same order.
            _initialSizeEdit.Value = p.GetFloat();
            _sizeVariationEdit.Value = p.GetFloat();
            // Growth is the only size input given a Min of -100, so it is the only one here that
            // can hold a negative value.
            _sizeChangeEdit.Value = p.GetFloat();
            _maxSizeEdit.Value = p.GetFloat();
        }

        /// <summary>値を保存</summary>
        public void SaveParameters(ParameterParser p)
        {
            // Mirrors LoadParameters field for field, so both methods must change together.
            p.SetFloat(_initialSizeEdit.Value);
            p.SetFloat(_sizeVariationEdit.Value);
            p.SetFloat(_sizeChangeEdit.Value);
            p.SetFloat(_maxSizeEdit.Value);
        }

        #region イベントハンドラ

        /// <summary>「初期サイズ」値変更時</summary>
        private void _initialSizeEdit_ValueChanged(object sender, System.EventArgs e)
        {
            // All four handlers do the same thing; the panel keeps no state besides its controls
            // and the parent reference.
            _parent.CallValuesToParameter();
        }

        /// <summary>「変化量」値変更時</summary>
        private void _sizeVariationEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>「成長」値変更時</summary>
        private void _sizeChangeEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>「最大サイズ」値変更時</summary>
        private void _maxSizeEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }
        #endregion

        /// <summary>コンポーネントを初期化</summary>
        private void InitializeComponent()
        {
            _initialSizeLabel = new SELabel();
            _initialSizeEdit = new SENumericUpDown();
            _sizeVariationEdit = new SENumericUpDown();
            _sizeVariationLabel = new SELabel();
            _sizeChangeEdit = new SENumericUpDown();
            _sizeChangeLabel = new SELabel();
            _maxSizeEdit = new SENumericUpDown();
            _maxSizeLabel = new SELabel();

            _initialSizeLabel.AutoSize = true;
            _initialSizeLabel.Location = new System.Drawing.Point(16, 15);
            _initialSizeLabel.Size = new System.Drawing.Size(35, 13);

            _initialSizeEdit.DecimalPlaces = 1;
            _initialSizeEdit.Increment = 0.1f;
            _initialSizeEdit.Location = new System.Drawing.Point(188, 13);
            _initialSizeEdit.Size = new System.Drawing.Size(120, 20);
            _initialSizeEdit.Changed += new System.EventHandler(this._initialSizeEdit_ValueChanged);

            _sizeVariationEdit.DecimalPlaces = 1;
            _sizeVariationEdit.Increment = 0.1f;
            _sizeVariationEdit.Location = new System.Drawing.Point(188, 39);
            _sizeVariationEdit.Size = new System.Drawing.Size(120, 20);
            _sizeVariationEdit.Changed += new System.EventHandler(this._sizeVariationEdit_ValueChanged);

            _sizeVariationLabel.AutoSize = true;
            _sizeVariationLabel.Location = new System.Drawing.Point(16, 41);
            _sizeVariationLabel.Size = new System.Drawing.Size(35, 13);

            _sizeChangeEdit.DecimalPlaces = 1;
            _sizeChangeEdit.Increment = 0.1f;
            _sizeChangeEdit.Location = new System.Drawing.Point(188, 65);
            _sizeChangeEdit.Min = -100F;
            _sizeChangeEdit.Size = new System.Drawing.Size(120, 20);
            _sizeChangeEdit.Changed += new System.EventHandler(this._sizeChangeEdit_ValueChanged);

            _sizeChangeLabel.AutoSize = true;
            _sizeChangeLabel.Location = new System.Drawing.Point(16, 67);
            _sizeChangeLabel.Size = new System.Drawing.Size(35, 13);

            _maxSizeEdit.DecimalPlaces = 1;
            _maxSizeEdit.Increment = 0.1f;
            _maxSizeEdit.Location = new System.Drawing.Point(188, 91);
            _maxSizeEdit.Size = new System.Drawing.Size(120, 20);
            _maxSizeEdit.Changed += new System.EventHandler(this._maxSizeEdit_ValueChanged);

            _maxSizeLabel.AutoSize = true;
            _maxSizeLabel.Location = new System.Drawing.Point(16, 93);
            _maxSizeLabel.Size = new System.Drawing.Size(35, 13);

            Add(_maxSizeEdit);
            Add(_maxSizeLabel);
            Add(_sizeChangeEdit);
            Add(_sizeChangeLabel);
            Add(_sizeVariationEdit);
            Add(_sizeVariationLabel);
            Add(_initialSizeEdit);
            Add(_initialSizeLabel);

            Size = new System.Drawing.Size(500, 250);
        }
    }
}
