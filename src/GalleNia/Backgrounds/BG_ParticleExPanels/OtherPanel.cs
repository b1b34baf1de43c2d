//----------------------------------------------------------------------------
//  sledit
//  - /backend/Background/BGParticleEx/BGParticleEx_OtherPanel.cs
//  - 背景パーティクルエフェクトの角度・他
//
//----------------------------------------------------------------------------
using System;
using System.Windows.Forms;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.Properties;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
  /// <summary>
  /// Background Particle Ex の設定画面
  /// </summary>
  public class OtherPanel : SEPanel {
    #region - members -
    private BG_ParticleEx _parent;
    private SEComboBox _addedBlenCombo;
    private SELabel _addedBlendLabel;
    private SELabel _nearCameraLabel;
    private SENumericUpDown _pulsationEdit;
    private SELabel _pulsationLabel;
    private SENumericUpDown _nearCameraEdit;
    #endregion


    /// <summary>
    /// コントローラのセット
    /// </summary>
    /// <param name="parent"></param>
    public OtherPanel(BG_ParticleEx parent, int index) {
      // SetText runs after InitializeComponent because it fills the label texts and the two combo
      // entries on controls created there.
      _parent=parent;
      InitializeComponent();
      SetText();
    }

    /// <summary>
    /// パネルのテキストセット
    /// </summary>
    private void SetText() {
      _addedBlendLabel.Text = Resources.ParticleOtherBlend; //"形状に「反転」を適用"

      _addedBlenCombo.AddItem(Resources.ParticleOtherBlend0); //"しない"
      _addedBlenCombo.AddItem(Resources.ParticleOtherBlend1); //"する"

      _nearCameraLabel.Text = Resources.ParticleOtherNearCamera; //"カメラに近づく時のサイズ"
      _pulsationLabel.Text = Resources.ParticleOtherPulsation; //"脈動数"
    }

    /// <summary>
    /// Reads the pulsation, then the combo index, then the near-camera value. SaveParameters writes
    /// the same three in the same order, so they must change together.
    /// </summary>
    public void LoadParameters(ParameterParser p) {
      _pulsationEdit.Value = p.GetFloat();  //pulsation
      // The combo holds two entries, so only indexes 0 and 1 select an item.
      _addedBlenCombo.SelectedIndex = p.GetInt();   //cordTurnOver
      _nearCameraEdit.Value = p.GetFloat(); //nearCamera
    }

    public void SaveParameters(ParameterParser p) {
      p.SetFloat(_pulsationEdit.Value);  
      p.SetInt(_addedBlenCombo.SelectedIndex);
      p.SetFloat(_nearCameraEdit.Value);
    }

    /// <summary>
    /// Each of the three handlers sends the change straight to the parent through
    /// CallValuesToParameter.
    /// </summary>
    private void _addedBlenCombo_SelectedIndexChanged(object sender, EventArgs e) {
      _parent.CallValuesToParameter();
    }

    private void _pulsationEdit_ValueChanged(object sender, EventArgs e) {
      _parent.CallValuesToParameter();
    }

    private void _nearCameraEdit_ValueChanged(object sender, EventArgs e) {
      _parent.CallValuesToParameter();
    }

    #region パネルの作成 - Designer -
    /// <summary>
    /// Both numeric edits show one decimal place and step by 0.1. The combo is bound through its
    /// Clicked event rather than a selection event.
    /// </summary>
    private void InitializeComponent() {
			_addedBlenCombo = new SEComboBox();
			_addedBlendLabel = new SELabel();
			_nearCameraLabel = new SELabel();
			_pulsationEdit = new SENumericUpDown();
			_pulsationLabel = new SELabel();
			_nearCameraEdit = new SENumericUpDown();
			
			// _addedBlenCombo
			_addedBlenCombo.Location = new System.Drawing.Point(191, 15);
			_addedBlenCombo.Size = new System.Drawing.Size(121, 21);
			_addedBlenCombo.Clicked += new System.EventHandler(_addedBlenCombo_SelectedIndexChanged);

			// _addedBlendLabel
			_addedBlendLabel.AutoSize = true;
			_addedBlendLabel.Location = new System.Drawing.Point(20, 18);
			_addedBlendLabel.Size = new System.Drawing.Size(35, 13);
			
			// _nearCameraLabel
			_nearCameraLabel.AutoSize = true;
			_nearCameraLabel.Location = new System.Drawing.Point(20, 45);
			_nearCameraLabel.Size = new System.Drawing.Size(35, 13);

			// _pulsationEdit
			_pulsationEdit.DecimalPlaces = 1;
			_pulsationEdit.Increment = 0.1F;
			_pulsationEdit.Location = new System.Drawing.Point(191, 69);
			_pulsationEdit.Size = new System.Drawing.Size(120, 20);
			_pulsationEdit.Changed += new System.EventHandler(_pulsationEdit_ValueChanged);

			// _pulsationLabel
			_pulsationLabel.AutoSize = true;
			_pulsationLabel.Location = new System.Drawing.Point(19, 71);
			_pulsationLabel.Size = new System.Drawing.Size(35, 13);
			
			// _nearCameraEdit
			_nearCameraEdit.DecimalPlaces = 1;
			_nearCameraEdit.Increment = 0.1F;
			_nearCameraEdit.Location = new System.Drawing.Point(192, 42);
			_nearCameraEdit.Size = new System.Drawing.Size(120, 20);
			_nearCameraEdit.Changed += new System.EventHandler(_nearCameraEdit_ValueChanged);
			
			// Add
			Add(_nearCameraEdit);
			Add(_pulsationEdit);
			Add(_pulsationLabel);
			Add(_nearCameraLabel);
			Add(_addedBlenCombo);
			Add(_addedBlendLabel);
      
			//--
			Size = new System.Drawing.Size(500, 250);
    }
    #endregion


  }//class
}//namespace
