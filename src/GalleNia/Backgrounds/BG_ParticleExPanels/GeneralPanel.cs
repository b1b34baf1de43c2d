//----------------------------------------------------------------------------
//  sledit
//  - /backend/Background/BGParticleEx/BGParticleEx_GeneralPanel.cs
//  - 背景パーティクルエフェクトの全般
//
//----------------------------------------------------------------------------
using System;
using System.Drawing;
using SEForms.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.Properties;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
  /// <summary>
  /// Background Particle Ex の設定画面
  /// </summary>
  public class GeneralPanel : SEPanel {
    #region - members -
    /// <summary>
    /// Pixel size of the background image, taken from the resize helper when a file is picked or
    /// read back by LoadParameters. SaveParameters writes it out, and backgroundChange forwards it
    /// to the parent even while the image is switched off.
    /// </summary>
    private int _imageWidth;
    private int _imageHeight;
    private int _fgImageWidth;
    private int _fgImageHeight;
    /// <summary>
    /// Path of the background image as picked or loaded. LoadParameters sets it to an empty string
    /// when the stored flag is off, so a disabled image is saved back with an empty path.
    /// </summary>
    private string _image;
    private string _fgImage;
    /// <summary>
    /// True only while LoadParameters runs, so the checkbox and mode-combo handlers return at once
    /// instead of pushing half-loaded values to the parent.
    /// </summary>
    private bool _onSet;

    /// <summary>
    /// Owner that receives the preview through SetBackground and is told through
    /// CallValuesToParameter to re-read the values after each user edit.
    /// </summary>
    private BG_ParticleEx _parent;

    private SEColorControl _backColorPictureBox;
    private SELabel _backColorLabel;
    private SEGroupBox _fgImageGroupBox;
    private SEComboBox _fgImageModeComboBox;
    private SELabel _fgImageModeLabel;
    private SEButton _fgImageButton;
    private SETextBox _fgImageTextBox;
    private SELabel _fgImageLabel;
    private SECheckBox _fgImageEnabledCheckBox;
    private SEPictureBox _fgImagePictureBox;
    private SEGroupBox _imageGroupBox;
    private SEComboBox _imageModeComboBox;
    private SELabel _imageModeLabel;
    private SEButton _imageButton;
    private SETextBox _imageTextBox;
    private SELabel _imageLabel;
    private SECheckBox _imageEnabledCheckBox;
    private SEPictureBox _imagePictureBox;


    /// <summary>
    /// Reads the values in a fixed order: R, G and B, then the image flag, path, mode, width and
    /// height, then the same five for the foreground image. SaveParameters writes these thirteen
    /// values in the same order, so the two methods must change together.
    /// </summary>
    public void LoadParameters(ParameterParser p) {
      _onSet = true;

      // init
      //
      _backColorPictureBox.Color = Color.FromArgb(p.GetInt(), p.GetInt(), p.GetInt());

      // Any non-zero stored flag counts as enabled. The six image controls are set here to match
      // it, the same way _imageEnabledCheckBox_CheckedChanged does after a user click.
      _imageEnabledCheckBox.Checked = (p.GetInt()==0 ? false : true);
      _imageModeComboBox.Enabled = _imageEnabledCheckBox.Checked;
      _imageModeLabel.Enabled = _imageEnabledCheckBox.Checked;
      _imageLabel.Enabled = _imageEnabledCheckBox.Checked;
      _imageButton.Enabled = _imageEnabledCheckBox.Checked;
      _imagePictureBox.Enabled = _imageEnabledCheckBox.Checked;
      _imageTextBox.Enabled = _imageEnabledCheckBox.Checked;

      // The path is read even when the image is disabled, so the mode, width and height that
      // follow come from the right positions. For example, a flag of 0 with a stored path leaves
      // both _image and the text box empty.
      _image = p.GetPath();
      if (true==_imageEnabledCheckBox.Checked) {
        _imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image);
      }
      else {
        _image = "";
        _imageTextBox.Text = "";
      }
      // The index is meant to fall within the three entries that SetText added; the constructor
      // runs SetText before any load can happen.
      _imageModeComboBox.SelectedIndex = p.GetInt();
      _imageWidth = p.GetInt();
      _imageHeight = p.GetInt();

      // トリミングは行わない。
      // - 挿入時にトリミングして入れている
      // - 再調整時に調整しながらリサイズを行うと、解像度が落ちやすい

      _fgImageEnabledCheckBox.Checked = (p.GetInt()==0 ? false : true);
      _fgImageModeComboBox.Enabled = _fgImageEnabledCheckBox.Checked;
      _fgImageModeLabel.Enabled = _fgImageEnabledCheckBox.Checked;
      _fgImageLabel.Enabled = _fgImageEnabledCheckBox.Checked;
      _fgImageButton.Enabled = _fgImageEnabledCheckBox.Checked;
      _fgImagePictureBox.Enabled = _fgImageEnabledCheckBox.Checked;
      _fgImageTextBox.Enabled = _fgImageEnabledCheckBox.Checked;

      // As with the background image, a disabled flag still reads the path and then empties it,
      // which keeps the later fields aligned.
      _fgImage = p.GetPath();
      if (_fgImageEnabledCheckBox.Checked) {
        _fgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_fgImage);
      }
      else {
        _fgImage = "";
        _fgImageTextBox.Text = "";
      }
      _fgImageModeComboBox.SelectedIndex = p.GetInt();
      _fgImageWidth = p.GetInt();
      _fgImageHeight = p.GetInt();

      // loading image for preview
      if (_imageTextBox.Text != "") {
        _imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image);
        // The preview is loaded only when the text box holds a name. That happens only when the
        // image was enabled and a path was read.
        _imagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_image));
      }

      if (_fgImageTextBox.Text != "") {
        _fgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_fgImage);
        _fgImagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_fgImage));
      }

      // Background イメージ背景設定
      backgroundChange();

      // Cleared only after backgroundChange has sent the loaded state to the parent, so the
      // guarded handlers stay silent for the whole load.
      _onSet = false;
    }

    /// <summary>
    /// Flags are written as 1 or 0, whatever non-zero value was read. The paths are written with
    /// SetString.
    /// </summary>
    public void SaveParameters(ParameterParser p) {
      p.SetInt(_backColorPictureBox.Color.R);
      p.SetInt(_backColorPictureBox.Color.G);
      p.SetInt(_backColorPictureBox.Color.B);
      if (_imageEnabledCheckBox.Checked)
        p.SetInt(1);
      else
        p.SetInt(0);
      p.SetString(_image);
      p.SetInt(_imageModeComboBox.SelectedIndex);
      p.SetInt(_imageWidth);   // 本来不要
      p.SetInt(_imageHeight);  // 本来不要

      if (_fgImageEnabledCheckBox.Checked)
        p.SetInt(1);
      else
        p.SetInt(0);
      p.SetString(_fgImage);
      p.SetInt(_fgImageModeComboBox.SelectedIndex);
      p.SetInt(_fgImageWidth);
      p.SetInt(_fgImageHeight);
    }
    #endregion


    /// <summary>
    /// コントローラのセット
    /// </summary>
    /// <param name="parent"></param>
    public GeneralPanel(BG_ParticleEx parent) {
      // The parent is stored first. SetText runs after InitializeComponent because it fills
      // controls created there, including the three mode entries that LoadParameters indexes into.
      _parent=parent;

      InitializeComponent();
      SetText();
    }

    /// <summary>
    /// パネルのテキストセット
    /// </summary>
    private void SetText() {
      _backColorLabel.Text = Resources.BackgroundColorLabel;

      _imageGroupBox.Text                = Resources.BackgroundImageGroupBox;
      _imageEnabledCheckBox.Text         = Resources.BackgroundImageCheck;
      _imageLabel.Text                   = Resources.BackgroundImageFile;
      _imageButton.Text                  = Resources.BackgroundImageBrowse;

      _fgImageGroupBox.Text              = Resources.MaskBackgroundImageGroupBox;
      _fgImageEnabledCheckBox.Text       = Resources.BackgroundImageCheck;
      _fgImageLabel.Text                 = Resources.BackgroundImageFile;
      _fgImageButton.Text                = Resources.BackgroundImageBrowse;

      _imageModeLabel.Text               = Resources.LabelImageMode;
      // Both combos get the same entries in the same order, so a given index means the same mode
      // in either slot.
      _imageModeComboBox.AddItem(Resources.Center); //"中央"
      _imageModeComboBox.AddItem(Resources.Tile);//"スクリーンに合わせる"
      _imageModeComboBox.AddItem(Resources.Stretch);//"伸ばす"
      _fgImageModeLabel.Text             = Resources.LabelImageMode;
      _fgImageModeComboBox.AddItem(Resources.Center); //"中央"
      _fgImageModeComboBox.AddItem(Resources.Tile);//"スクリーンに合わせる"
      _fgImageModeComboBox.AddItem(Resources.Stretch);//"伸ばす"
    }

    /// <summary>
    /// Runs on the color control's ColorChanged event. It refreshes the preview before the parent
    /// re-reads the values.
    /// </summary>
    private void _chooseBackColorButton_Click(object sender, EventArgs e) {
      backgroundChange();
      _parent.CallValuesToParameter();
    }

    private void _imageEnabledCheckBox_CheckedChanged(object sender, EventArgs e) {
      if (_onSet==true) return;

      _imageModeComboBox.Enabled = _imageEnabledCheckBox.Checked;
      _imageModeLabel.Enabled = _imageEnabledCheckBox.Checked;
      _imageLabel.Enabled = _imageEnabledCheckBox.Checked;
      _imageButton.Enabled = _imageEnabledCheckBox.Checked;
      _imagePictureBox.Enabled = _imageEnabledCheckBox.Checked;
      _imageTextBox.Enabled = _imageEnabledCheckBox.Checked;

      backgroundChange();
      _parent.CallValuesToParameter();
    }

    /// <summary>
    /// イメージファイル取得
    /// </summary>
    private void _imageButton_Click(object sender, EventArgs e) {
      // Also runs when the preview picture box is clicked. Nothing changes if the dialog is
      // cancelled.
      SEOpenDialog dialog= new SEOpenDialog();
      dialog.SetFilter(Resources.FilterImages);
      if (dialog.Show()) {
        string tmp1_filename;

        // リサイズ
        tmp1_filename = GeneralTool.GetFilename(dialog.Filename);
        // The picked file goes through ResizeImageEx with false and 1024. The file name and size
        // that come back, not the picked file, become _image, _imageWidth and _imageHeight.
        GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(dialog.Filename, tmp1_filename, false, 1024);

        // 他情報を添える
        string tmp2_filename = info.filename;
        _imageHeight = info.h;
        _imageWidth = info.w;

        // 表示
        _image = GeneralTool.GetTmpFilename(tmp2_filename);
        _imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image);
        // _image keeps the GetTmpFilename form of the name. The text box shows its
        // GetFilenameNoTimestamp form, and the preview loads its AddFullPath form.
        _imagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_image));

        //----
        backgroundChange();
        _parent.CallValuesToParameter();
      }
    }

    private void _imageModeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
      if (_onSet==true) return;

      backgroundChange();
      _parent.CallValuesToParameter();
    }

    private void _fgImageEnabledCheckBox_CheckedChanged(object sender, EventArgs e) {
      if (_onSet==true) return;

      _fgImageModeComboBox.Enabled = _fgImageEnabledCheckBox.Checked;
      _fgImageModeLabel.Enabled = _fgImageEnabledCheckBox.Checked;
      _fgImageLabel.Enabled = _fgImageEnabledCheckBox.Checked;
      _fgImageButton.Enabled = _fgImageEnabledCheckBox.Checked;
      _fgImagePictureBox.Enabled = _fgImageEnabledCheckBox.Checked;
      _fgImageTextBox.Enabled = _fgImageEnabledCheckBox.Checked;

      backgroundChange();
      _parent.CallValuesToParameter();
    }

    /// <summary>
    /// Does the same as _imageButton_Click for the foreground slot, but writes _fgImage,
    /// _fgImageWidth and _fgImageHeight.
    /// </summary>
    private void _fgImageButton_Click(object sender, EventArgs e) {
      SEOpenDialog dialog= new SEOpenDialog();
      dialog.SetFilter(Resources.FilterImages);
      if (dialog.Show()) {
        string tmp1_filename;

        // リサイズ
        tmp1_filename = GeneralTool.GetFilename(dialog.Filename);
        GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(dialog.Filename, tmp1_filename, false, 1024);

        // 他情報を添える
        string tmp2_filename = info.filename;
        _fgImageHeight = info.h;
        _fgImageWidth = info.w;

        // 表示
        _fgImage = GeneralTool.GetTmpFilename(tmp2_filename);
        _fgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_fgImage);
        _fgImagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_fgImage));

        //----
        backgroundChange();
        _parent.CallValuesToParameter();
      }
    }

    private void _fgImageModeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
      if (_onSet==true) return;

      backgroundChange();
      _parent.CallValuesToParameter();
    }

    /// <summary>
    /// _backColorPictureBox, _imageTextBox, _imageModeComboBox, _imageWidth, _imageHeight
    /// </summary>
    /// <note>
    /// 2008/10/20
    /// リサイズや解像度調整の不要さを発見(本来はそこまで考えていなかったが、、)
    /// 挿入・再調整時にCS側でトリミングを行い、サイズを最適化していたからだった。
    /// 逐一No.2を使用して拡大縮小を行ってきた結果賜物。恐らく画質、プレビューを
    /// 考えての差なのだろうが、リサイズはできる限り行わない方が鮮鋭度を得られる。
    /// また、プレビュー挿入もSEの拡大縮小を行ってくれる為、此方も不要。
    /// </note>
    public void backgroundChange() {
      // A disabled image is sent as null, but its stored size and mode are still sent. For
      // example, with only the foreground checkbox on, SetBackground gets null for image and
      // _fgImage for bgImage; the bg-prefixed locals carry the foreground values.
      System.Drawing.Color color= _backColorPictureBox.Color;

      string image = null;
      if (_imageEnabledCheckBox.Checked)
        image = _image;
      int imageWidth = _imageWidth;
      int imageHeight = _imageHeight;
      int imageMode = _imageModeComboBox.SelectedIndex;

      string bgImage = null;
      if (_fgImageEnabledCheckBox.Checked)
        bgImage = _fgImage;
      int bgImageWidth = _fgImageWidth;
      int bgImageHeight = _fgImageHeight;
      int bgImageMode = _fgImageModeComboBox.SelectedIndex;

      _parent.SetBackground(color, image, imageWidth, imageHeight, imageMode, bgImage, bgImageWidth, bgImageHeight, bgImageMode);
    }


    #region パネルの作成 - Designer -
    /// <summary>
    /// Builds both image groups with the same layout. Clicking a preview box opens the same file
    /// dialog as its browse button, and the combos and checkboxes are bound through their Clicked
    /// events.
    /// </summary>
    private void InitializeComponent() {
      _backColorPictureBox = new SEColorControl();
      _backColorLabel = new SELabel();
      _fgImageGroupBox = new SEGroupBox();
      _fgImageModeComboBox = new SEComboBox();
      _fgImageModeLabel = new SELabel();
      _fgImageButton = new SEButton();
      _fgImageTextBox = new SETextBox();
      _fgImageLabel = new SELabel();
      _fgImageEnabledCheckBox = new SECheckBox();
      _fgImagePictureBox = new SEPictureBox();
      _imageGroupBox = new SEGroupBox();
      _imageModeComboBox = new SEComboBox();
      _imageModeLabel = new SELabel();
      _imageButton = new SEButton();
      _imageTextBox = new SETextBox();
      _imageLabel = new SELabel();
      _imageEnabledCheckBox = new SECheckBox();
      _imagePictureBox = new SEPictureBox();
			
			// _backColorPictureBox
			_backColorPictureBox.Location = new Point(113, 17);
			_backColorPictureBox.Size = new Size(109, 21);
			_backColorPictureBox.ColorChanged += new EventHandler(_chooseBackColorButton_Click);

			// _backColorLabel
			_backColorLabel.AutoSize = true;
			_backColorLabel.Location = new Point(12, 17);
			_backColorLabel.Size = new Size(95, 13);
			
			// _fgImageGroupBox
			_fgImageGroupBox.Add(_fgImageModeComboBox);
			_fgImageGroupBox.Add(_fgImageModeLabel);
			_fgImageGroupBox.Add(_fgImageButton);
			_fgImageGroupBox.Add(_fgImageTextBox);
			_fgImageGroupBox.Add(_fgImageLabel);
			_fgImageGroupBox.Add(_fgImageEnabledCheckBox);
			_fgImageGroupBox.Add(_fgImagePictureBox);
			_fgImageGroupBox.Location = new Point(15, 147);
			_fgImageGroupBox.Size = new Size(410, 100);

			// _fgImageModeComboBox
			_fgImageModeComboBox.Location = new Point(129, 68);
			_fgImageModeComboBox.Size = new Size(121, 21);
			_fgImageModeComboBox.Clicked += new EventHandler(_fgImageModeComboBox_SelectedIndexChanged);

			// _fgImageModeLabel
			_fgImageModeLabel.AutoSize = true;
			_fgImageModeLabel.Location = new Point(84, 71);
			_fgImageModeLabel.Size = new Size(35, 13);
			
			// _fgImageButton
			_fgImageButton.Location = new Point(329, 39);
			_fgImageButton.Size = new Size(75, 23);
			_fgImageButton.Text = "button1";
			_fgImageButton.Clicked += new EventHandler(_fgImageButton_Click);
			
			// _fgImageTextBox
			_fgImageTextBox.Location = new Point(128, 41);
			_fgImageTextBox.ReadOnly = true;
			_fgImageTextBox.Size = new Size(195, 20);

			// _fgImageLabel
			_fgImageLabel.AutoSize = true;
			_fgImageLabel.Location = new Point(84, 44);
			_fgImageLabel.Size = new Size(35, 13);
			
			// _fgImageEnabledCheckBox
			_fgImageEnabledCheckBox.AutoSize = true;
			_fgImageEnabledCheckBox.Location = new Point(87, 20);
			_fgImageEnabledCheckBox.Size = new Size(80, 17);
			_fgImageEnabledCheckBox.Clicked += new EventHandler(_fgImageEnabledCheckBox_CheckedChanged);

			// _fgImagePictureBox
			_fgImagePictureBox.BackColor = SystemColors.ControlDarkDark;
			_fgImagePictureBox.Border = true;
			_fgImagePictureBox.Stretched = true;
			_fgImagePictureBox.Location = new Point(7, 20);
			_fgImagePictureBox.Size = new Size(73, 74);
			_fgImagePictureBox.Clicked += new EventHandler(_fgImageButton_Click);
			
			// _imageGroupBox
			_imageGroupBox.Add(_imageModeComboBox);
			_imageGroupBox.Add(_imageModeLabel);
			_imageGroupBox.Add(_imageButton);
			_imageGroupBox.Add(_imageTextBox);
			_imageGroupBox.Add(_imageLabel);
			_imageGroupBox.Add(_imageEnabledCheckBox);
			_imageGroupBox.Add(_imagePictureBox);
			_imageGroupBox.Location = new Point(15, 41);
			_imageGroupBox.Size = new Size(410, 100);

			// _imageModeComboBox
			_imageModeComboBox.Location = new Point(129, 68);
			_imageModeComboBox.Size = new Size(121, 21);
			_imageModeComboBox.Clicked += new EventHandler(_imageModeComboBox_SelectedIndexChanged);
			
			// _imageModeLabel
			_imageModeLabel.AutoSize = true;
			_imageModeLabel.Location = new Point(84, 71);
			_imageModeLabel.Size = new Size(35, 13);

			// _imageButton
			_imageButton.Location = new Point(329, 39);
			_imageButton.Size = new Size(75, 23);
			_imageButton.Clicked += new EventHandler(_imageButton_Click);
			
			// _imageTextBox
			_imageTextBox.Location = new Point(128, 41);
			_imageTextBox.ReadOnly = true;
			_imageTextBox.Size = new Size(195, 20);
			
			// _imageLabel
			_imageLabel.AutoSize = true;
			_imageLabel.Location = new Point(84, 44);
			_imageLabel.Size = new Size(35, 13);
			
			// _imageEnabledCheckBox
			_imageEnabledCheckBox.AutoSize = true;
			_imageEnabledCheckBox.Location = new Point(87, 20);
			_imageEnabledCheckBox.Size = new Size(80, 17);
			_imageEnabledCheckBox.Text = "checkBox3";
			_imageEnabledCheckBox.Clicked += new EventHandler(_imageEnabledCheckBox_CheckedChanged);
			
			// _imagePictureBox
			_imagePictureBox.BackColor = SystemColors.ControlDarkDark;
			_imagePictureBox.Border = true;
			_imagePictureBox.Stretched = true;
			_imagePictureBox.Location = new Point(7, 20);
			_imagePictureBox.Size = new Size(73, 74);
			_imagePictureBox.Clicked += new EventHandler(_imageButton_Click);

			// Add
			Add(_fgImageGroupBox);
			Add(_imageGroupBox);
			Add(_backColorPictureBox);
			Add(_backColorLabel);
      
			//--
			Size = new Size(500, 250);
    }
    #endregion

  }//class
}//namespace
