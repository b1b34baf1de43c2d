/*
 * Edits and stores the settings of a movie background: a background colour, a movie file with a
 * zoom percentage, the movie's pixel size and a foreground image set in the advanced dialog.
 * getValues and setValues read and write the fields in one fixed order through a ParameterParser.
 * setValues also renders a 1024 by 768 preview from the movie's thumbnail and passes it to
 * MainForm. getValues rewrites a stored movie path under \Data\ when no file is found there.
 * SetMediaList reads the same stored layout to list the files the background uses.
 */
using System;
using System.Drawing;
using System.IO;

using Microsoft.Win32;
using System.Windows.Forms;
using SEForms.Forms;

using GalleNia.DataHandling;

namespace GalleNia.Backgrounds
{
	#region BG_Movie
	public class BG_Movie : BaseBackground
	{
		public static int BASE_BACKGROUND_ID = 130;

		#region Class Variables

		private Color _backColor;
		private string _fgImage;
		private int _fgImageMode;
		private int _fgImageWidth;
		private int _fgImageHeight;
		private bool _fgImageEnabled;
		/// <summary>
		/// Movie width and height come from VideoSelectAudioForm when a movie is chosen; they are
		/// only stored here.
		/// </summary>
		private int _movieWidth;
		private int _movieHeight;
		/// <summary>
		/// Zoom as a percentage of the thumbnail size; the zoom control limits it to 1 through
		/// 1000.
		/// </summary>
		private int _zoomMovie;

		private string _movie;

		private SEForms.Forms.SELabel _backColorLabel;
		private SEForms.Forms.SEColorControl _backColorPictureBox;
		private SEForms.Forms.SEButton _advancedButton;
		private SEForms.Forms.SELabel _movieLabel;
		private SEForms.Forms.SETextBox _movieTextBox;
		private SEForms.Forms.SEButton _movieButton;
		private SEForms.Forms.SELabel _zoomLabel;
		private SEForms.Forms.SENumericUpDown _zoomEdit;
		#endregion

		#region Constructors...
		//**********************************************************************************************
		public BG_Movie()
		{
			InitializeComponent();
			SetText();
		}
		//**********************************************************************************************
		public BG_Movie(SEBackground b) : base(b)
		{
			InitializeComponent();
			SetText();

			BaseBackgroundInit();			
		}
		//**********************************************************************************************
		public static void OnLoad()
		{
		}
		//**********************************************************************************************
		private void SetText()
		{
			_backColorLabel.Text	= Properties.Resources.BackgroundColorLabel;
			_advancedButton.Text	= Properties.Resources.advancedSettingsButtonText;
			_zoomLabel.Text         = Properties.Resources.ZoomMovie;
			_movieLabel.Text        = Properties.Resources.NameMovie;
			_movieButton.Text		= Properties.Resources.ChooseLabel;
		}
		//**********************************************************************************************
		#endregion  // Constructors

		#region Backgrounds...

		protected override void initValues()
		{
			// The foreground image fields keep their defaults, so a new background starts with
			// that image disabled.
			_backColor = Color.FromArgb(0, 0, 0);

			_zoomMovie = 100;
			_movie = "";
		}

		protected override void updateGUI()
		{
			_backColorPictureBox.Color = _backColor;

			_movieTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_movie);
			_zoomEdit.Value    = _zoomMovie;
		}

		protected override void getValues(ParameterParser p)
		{
			int r = p.GetInt();
			int g = p.GetInt();
			int b = p.GetInt();

			_movie = p.GetPath();
			
			/*
			 *  Update NonData!
			 */
			if (_movie.StartsWith("\\Data\\"))
			{
				try
				{
					// The check looks for the path appended to the application directory; a
					// missing file switches the path to its temporary name and rewrites the stored
					// parameters.
					if (!File.Exists(GeneralTool.GetAppDir() + _movie))
					{
						 _movie = GeneralTool.GetTmpFilename(_movie);
						_bg.TypeID = 130;
						
						GalleNia.DataHandling.ParameterParser p1 = new ParameterParser();
						// setValues runs here before the zoom and the later fields have been read,
						// so it writes whatever values those fields hold at this point.
						setValues(p1);
						_bg.Parameters = p1.Buffer;
					}
				}
				catch(Exception)
				{
				}
				
			}

			// The zoom follows the movie path, and the colour is only built now from the three
			// values read first.
			_zoomMovie = p.GetInt();
			_backColor = Color.FromArgb(r, g, b);
			_fgImageEnabled = p.GetInt() == 1;
			_fgImage = p.GetPath();
			_fgImageMode = p.GetInt();
			_fgImageWidth = p.GetInt();
			_fgImageHeight = p.GetInt();
			_movieWidth = p.GetInt();
			_movieHeight = p.GetInt();
		}

		protected override void setValues(ParameterParser p)
		{
			p.SetInt(_backColor.R);
			p.SetInt(_backColor.G);
			p.SetInt(_backColor.B);
			p.SetString(_movie);
			p.SetInt(_zoomMovie);
			if(_fgImageEnabled)
			{
				p.SetInt(1);
			}else
			{
				p.SetInt(0);
			}
			p.SetString(_fgImage);
			p.SetInt(_fgImageMode);
			p.SetInt(_fgImageWidth);
			p.SetInt(_fgImageHeight);
			p.SetInt(_movieWidth);
			p.SetInt(_movieHeight);

			// The preview canvas is always 1024 by 768, whatever the size of the movie.
			Bitmap b = new Bitmap(1024, 768);
			Graphics gr = Graphics.FromImage(b);
			// A new movie background has no movie, so no thumbnail, yet: a blank 1x1 picture
			// stands in and the canvas stays empty.
			string thumb = GeneralTool.GetMovieThumbname(GeneralTool.AddFullPath(_movie));
			Image ii = File.Exists(thumb) ? Image.FromFile(thumb) : new Bitmap(1, 1);

			int w = ii.Width;
			int h = ii.Height;
			// Integer percent scaling, for example a 320 by 240 thumbnail at 200 percent becomes
			// 640 by 480.
			w = (w * _zoomMovie) / 100;
			h = (h * _zoomMovie) / 100;
			// Centered on the canvas: that 640 by 480 image is drawn at (192, 144); a scaled size
			// larger than the canvas gives negative offsets and is cropped on both sides.
			gr.DrawImage(ii, (1024 - w) / 2, (768 - h) / 2, w, h );
			gr.Dispose();
			ii.Dispose();

			string image = null;
			if (_fgImageEnabled)
				image = _fgImage;
			MainForm.Instance().setBackColor(_backColor, b, image,
				_fgImageWidth, _fgImageHeight,
				_fgImageMode);
			// The preview bitmap is disposed right after setBackColor returns.
			b.Dispose();
		}

		public static void SetMediaList(SEBackground b)
		{
			ParameterParser p = new ParameterParser(b.Parameters);

			int r = p.GetInt();
			int g = p.GetInt();
			int bl = p.GetInt();

			string movie = p.GetPath();
			// Skips the zoom value that follows the movie path, so the enabled flag and the
			// foreground image path can be read next.
			float dummy4 = p.GetFloat();
			

			bool imageEnabled = (p.GetInt() == 1);
			string image = p.GetPath();

			b.ClearMediaList();
			
			if (imageEnabled)
				b.AddToMediaList(image);
			// A non-empty movie path adds both the movie and its thumbnail, so the preview file is
			// listed with the movie.
			if (movie != "")
			{
				b.AddToMediaList(movie);				
				b.AddToMediaList(GeneralTool.GetMovieThumbname(movie));				
			}
		}
		#endregion

		#region Event handlers...
		private void _chooseButton_Click(object sender, System.EventArgs e)
		{
			_backColor = _backColorPictureBox.Color;
			ValuesToParameter();
		}


		private void _advancedButton_Click(object sender, System.EventArgs e)
		{
			// The dialog starts with the current foreground settings, and they are copied back
			// only when ShowModal returns true.
			StdAdvancedDlg y = new StdAdvancedDlg();

			y.ForegroundImage = _fgImage;
			y.ForegroundImageHeight = _fgImageHeight;
			y.ForegroundImageWidth = _fgImageWidth;
			y.ForegroundImageEnabled = _fgImageEnabled;
			y.ForegroundImageMode = _fgImageMode;
			if(y.ShowModal())
			{
				_fgImage = y.ForegroundImage;
				_fgImageEnabled = y.ForegroundImageEnabled;
				_fgImageHeight = y.ForegroundImageHeight;
				_fgImageWidth  = y.ForegroundImageWidth;
				_fgImageMode   = y.ForegroundImageMode;
				ValuesToParameter();
			}

		}

		private void _movieButton_Click(object sender, System.EventArgs e)
		{
			SEOpenDialog od = new SEOpenDialog();

			od.SetFilter(Properties.Resources.FilterVideos);
			if (od.Show())
			{
				VideoSelectAudioForm v = new VideoSelectAudioForm(od.Filename);
				if (v.ShowModal())
				{
				
					string newName = v.OutName;
				
					// Only the file name of the form's output is kept, placed under \tmp\; the
					// form also supplies the movie size and whether it has sound.
					_movie = @"\tmp\" + GeneralTool.GetFilename(newName);
					_movieTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_movie);
					_movieWidth = v.MovieWidth;
					_movieHeight = v.MovieHeight;

					_bg.HasSound        = v.HasSound;
				
					ValuesToParameter();
				}
			}
		}

		private void _zoomEdit_ValueChanged(object sender, System.EventArgs e)
		{
			// The control's value is truncated to a whole percent before it is stored.
			_zoomMovie = (int) _zoomEdit.Value;
			ValuesToParameter();
		}

		#endregion

		#region InitializeComponent

		private void InitializeComponent()
		{
			this._backColorLabel = new SEForms.Forms.SELabel();
			this._backColorPictureBox = new SEForms.Forms.SEColorControl();
			this._advancedButton = new SEForms.Forms.SEButton();
			this._movieLabel = new SEForms.Forms.SELabel();
			this._movieTextBox = new SEForms.Forms.SETextBox();
			this._movieButton = new SEForms.Forms.SEButton();
			this._zoomLabel = new SEForms.Forms.SELabel();
			this._zoomEdit = new SEForms.Forms.SENumericUpDown();
			this._backColorLabel.AutoSize = true;
			this._backColorLabel.Location = new System.Drawing.Point(13, 11);
			this._backColorLabel.Size = new System.Drawing.Size(95, 13);
			this._backColorPictureBox.Location = new System.Drawing.Point(114, 11);
			this._backColorPictureBox.Size = new System.Drawing.Size(109, 21);
			this._backColorPictureBox.ColorChanged += new System.EventHandler(this._chooseButton_Click);
			this._advancedButton.Location = new System.Drawing.Point(16, 186);
			this._advancedButton.Size = new System.Drawing.Size(134, 23);
			this._advancedButton.Clicked += new System.EventHandler(this._advancedButton_Click);
			this._movieLabel.AutoSize = true;
			this._movieLabel.Location = new System.Drawing.Point(16, 39);
			this._movieLabel.Size = new System.Drawing.Size(35, 13);
			this._movieTextBox.Location = new System.Drawing.Point(114, 36);
			this._movieTextBox.ReadOnly = true;
			this._movieTextBox.Size = new System.Drawing.Size(173, 20);
			this._movieButton.Location = new System.Drawing.Point(293, 34);
			this._movieButton.Size = new System.Drawing.Size(75, 23);
			this._movieButton.Clicked += new System.EventHandler(this._movieButton_Click);
			this._zoomLabel.AutoSize = true;		
			this._zoomLabel.Location = new System.Drawing.Point(16, 67);
			this._zoomLabel.Size = new System.Drawing.Size(35, 13);
			this._zoomEdit.Location = new System.Drawing.Point(114, 65);
			this._zoomEdit.Max = 1000F;
			this._zoomEdit.Min = 1F;
			this._zoomEdit.Size = new System.Drawing.Size(109, 20);
			this._zoomEdit.Value = 1F;
			this._zoomEdit.Changed += new System.EventHandler(this._zoomEdit_ValueChanged);
			this.Add(this._zoomEdit);
			this.Add(this._zoomLabel);
			this.Add(this._movieButton);
			this.Add(this._movieTextBox);
			this.Add(this._movieLabel);
			this.Add(this._advancedButton);
			this.Add(this._backColorPictureBox);
			this.Add(this._backColorLabel);
			this.Size = new System.Drawing.Size(822, 249);
		}
		#endregion
	}
	#endregion // BG_Movie
}
