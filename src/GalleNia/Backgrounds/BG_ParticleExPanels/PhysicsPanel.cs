/*
 * Shows six labelled numeric inputs for particle physics settings and moves their values between
 * the controls and a ParameterParser. InitializeComponent creates and places the controls and
 * wires each input's Changed event to a handler. SetText then fills the labels from Resources.
 * LoadParameters and SaveParameters read and write the six values in one fixed order, and any
 * later edit calls the owning BG_ParticleEx's CallValuesToParameter.
 */
using GalleNia.DataHandling;
using SEForms.Forms;
using System.Windows.Forms;
using System.Drawing;

using GalleNia.Properties;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
    public class PhysicsPanel : SEPanel
    {
        /// <summary>親のフォーム</summary>
        private BG_ParticleEx _parent;

        #region コンポーネント

        /// <summary>「重力加速度」数値入力</summary>
        private SENumericUpDown _weightEdit;
        /// <summary>「重力加速度」ラベル</summary>
        private SELabel _weightLabel;

        /// <summary>「変化量」数値入力</summary>
        private SENumericUpDown _weightVariationEdit;
        /// <summary>「変化量」ラベル</summary>
        private SELabel _weightVariationLabel;

        /// <summary>「生存時間」数値入力</summary>
        private SENumericUpDown _lifeTimeEdit;
        /// <summary>「生存時間」ラベル</summary>
        private SELabel _lifeTimeLabel;

        /// <summary>「跳ね返りの高さ」数値入力</summary>
        private SENumericUpDown _groundHeightEdit;
        /// <summary>「跳ね返りの高さ」ラベル</summary>
        private SELabel _groundHeightLabel;

        /// <summary>「跳ね返りの弾性」数値入力</summary>
        private SENumericUpDown _elasticityEdit;
        /// <summary>「跳ね返りの弾性」ラベル</summary>
        private SELabel _elasticityLabel;

        /// <summary>「跳ね返りの回数」数値入力</summary>
        private SENumericUpDown _maxBounceEdit;
        /// <summary>「跳ね返りの回数」ラベル</summary>
        private SELabel _maxBounceLabel;
        #endregion

        /// <summary>インスタンスを生成</summary>
        public PhysicsPanel(BG_ParticleEx parent, int index)
        {
            // 受け取り
            _parent = parent;

            // 初期化
            InitializeComponent();
            // Has to run after InitializeComponent, because it writes to labels that method
            // creates; before that, the label fields are still null.
            SetText();
        }

        /// <summary>テキストを割当て</summary>
        private void SetText()
        {
            _weightLabel.Text = Resources.ParticlePhysicsWeight;
            _weightVariationLabel.Text = Resources.ParticlePhysicsWeightVariation;
            _lifeTimeLabel.Text = Resources.ParticlePhysicsLifetime;
            _groundHeightLabel.Text = Resources.ParticlePhysicsGroundHeight;
            _elasticityLabel.Text = Resources.ParticlePhysicsElasticity;
            _maxBounceLabel.Text = Resources.PArticlePhysicsMaxBounce;
        }

        /// <summary>値を反映</summary>
        public void LoadParameters(ParameterParser p)
        {
            // Values are taken with no key, only in call order, so this sequence (float, float,
            // int, float, float, int) is the stored layout and must match SaveParameters line for
            // line.
            _weightEdit.Value = p.GetFloat();
            _weightVariationEdit.Value = p.GetFloat();
            // Lifetime is read as an int; InitializeComponent gives its edit a step of 1, a Max of
            // 1000000 and no DecimalPlaces.
            _lifeTimeEdit.Value = p.GetInt();
            _groundHeightEdit.Value = p.GetFloat();
            _elasticityEdit.Value = p.GetFloat();
            _maxBounceEdit.Value = p.GetInt();
        }

        /// <summary>値を保存</summary>
        public void SaveParameters(ParameterParser p)
        {
            // Writes the same six fields in the same order and kinds that LoadParameters reads, so
            // adding or moving a field means changing both methods together.
            p.SetFloat(_weightEdit.Value);
            p.SetFloat(_weightVariationEdit.Value);
            // The cast truncates toward zero, so a value of 12.9 would be written as 12; the
            // bounce count below is handled the same way.
            p.SetInt((int)_lifeTimeEdit.Value);
            p.SetFloat(_groundHeightEdit.Value);
            p.SetFloat(_elasticityEdit.Value);
            p.SetInt((int)_maxBounceEdit.Value);
        }

        #region イベントハンドラ

        /// <summary>「重力加速度」値変更時</summary>
        private void _weightEdit_ValueChanged(object sender, System.EventArgs e)
        {
            // All six handlers only forward to the parent; the panel keeps no copy of the values
            // besides the controls themselves.
            _parent.CallValuesToParameter();
        }

        /// <summary>「変化量」値変更時</summary>
        private void _weightVariationEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>「生存時間」値変更時</summary>
        private void _lifeTimeEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>「跳ね返りの高さ」値変更時</summary>
        private void _groundHeightEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>「跳ね返りの弾性」値変更時</summary>
        private void _elasticityEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>「跳ね返りの回数」値変更時</summary>
        private void _maxBounceEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }
        #endregion

        /// <summary>コンポーネントを初期化</summary>
        private void InitializeComponent()
        {
            _weightEdit = new SENumericUpDown();
            _weightLabel = new SELabel();
            _weightVariationEdit = new SENumericUpDown();
            _weightVariationLabel = new SELabel();
            _lifeTimeEdit = new SENumericUpDown();
            _lifeTimeLabel = new SELabel();
            _groundHeightEdit = new SENumericUpDown();
            _groundHeightLabel = new SELabel();
            _elasticityEdit = new SENumericUpDown();
            _elasticityLabel = new SELabel();
            _maxBounceEdit = new SENumericUpDown();
            _maxBounceLabel = new SELabel();

            _weightEdit.DecimalPlaces = 1;
            _weightEdit.Increment = 0.1f;
            _weightEdit.Location = new System.Drawing.Point(193, 15);
            _weightEdit.Min = -100F;
            _weightEdit.Size = new System.Drawing.Size(120, 20);
            _weightEdit.Changed += new System.EventHandler(this._weightEdit_ValueChanged);

            _weightLabel.AutoSize = true;
            _weightLabel.Location = new System.Drawing.Point(21, 18);
            _weightLabel.Size = new System.Drawing.Size(35, 13);

            _weightVariationEdit.DecimalPlaces = 1;
            _weightVariationEdit.Increment = 0.1f;
            _weightVariationEdit.Location = new System.Drawing.Point(193, 41);
            _weightVariationEdit.Size = new System.Drawing.Size(120, 20);
            _weightVariationEdit.Changed += new System.EventHandler(this._weightVariationEdit_ValueChanged);

            _weightVariationLabel.AutoSize = true;
            _weightVariationLabel.Location = new System.Drawing.Point(21, 44);
            _weightVariationLabel.Size = new System.Drawing.Size(35, 13);

            _lifeTimeEdit.Increment = 1;
            _lifeTimeEdit.Location = new System.Drawing.Point(193, 67);
            _lifeTimeEdit.Max = 1000000;
            _lifeTimeEdit.Size = new System.Drawing.Size(120, 20);
            _lifeTimeEdit.Changed += new System.EventHandler(this._lifeTimeEdit_ValueChanged);

            _lifeTimeLabel.AutoSize = true;
            _lifeTimeLabel.Location = new System.Drawing.Point(21, 70);
            _lifeTimeLabel.Size = new System.Drawing.Size(35, 13);

            _groundHeightEdit.DecimalPlaces = 1;
            _groundHeightEdit.Increment = 0.1f;
            _groundHeightEdit.Location = new System.Drawing.Point(193, 93);
            _groundHeightEdit.Min = -100F;
            _groundHeightEdit.Size = new System.Drawing.Size(120, 20);
            _groundHeightEdit.Changed += new System.EventHandler(this._groundHeightEdit_ValueChanged);

            _groundHeightLabel.AutoSize = true;
            _groundHeightLabel.Location = new System.Drawing.Point(21, 96);
            _groundHeightLabel.Size = new System.Drawing.Size(35, 13);

            _elasticityEdit.DecimalPlaces = 1;
            _elasticityEdit.Increment = 0.1f;
            _elasticityEdit.Location = new System.Drawing.Point(193, 119);
            _elasticityEdit.Size = new System.Drawing.Size(120, 20);
            _elasticityEdit.Changed += new System.EventHandler(this._elasticityEdit_ValueChanged);

            _elasticityLabel.AutoSize = true;
            _elasticityLabel.Location = new System.Drawing.Point(21, 122);
            _elasticityLabel.Size = new System.Drawing.Size(35, 13);

            _maxBounceEdit.Location = new System.Drawing.Point(193, 145);
            _maxBounceEdit.Size = new System.Drawing.Size(120, 20);
            _maxBounceEdit.Changed += new System.EventHandler(this._maxBounceEdit_ValueChanged);

            _maxBounceLabel.AutoSize = true;
            _maxBounceLabel.Location = new System.Drawing.Point(21, 148);
            _maxBounceLabel.Size = new System.Drawing.Size(35, 13);

            Add(_maxBounceEdit);
            Add(_maxBounceLabel);
            Add(_elasticityEdit);
            Add(_elasticityLabel);
            Add(_groundHeightEdit);
            Add(_groundHeightLabel);
            Add(_lifeTimeEdit);
            Add(_lifeTimeLabel);
            Add(_weightVariationEdit);
            Add(_weightVariationLabel);
            Add(_weightEdit);
            Add(_weightLabel);

            Size = new System.Drawing.Size(500, 250);
        }
    }
}
