using System;
using System.Drawing;
using System.Windows.Forms;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.Properties;
using GalleNia.Tools;

namespace GalleNia.Exportation
{
	/// <summary>
	/// Export wizard opened by File > Export. The first page chooses the export type. The second
	/// page is ExportMovieCtrl for a movie (file name and movie settings) and ExportNameCtrl for
	/// the other types (file name, and title for the installer and screensaver). The last page is
	/// ExportRunCtrl, which starts the export as soon as it is created. The pages keep every
	/// choice in this form's properties.
	/// </summary>
	public class ExportWizardBase : SESkinForm
	{
		public enum TExportType
		{
			EXPORT_EXE = 0,
			EXPORT_EXE2 = 1,
			EXPORT_MOVIE = 2,
			EXPORT_SAVER = 3
		}

		private const int PAGE_TYPE = 0;
		private const int PAGE_SETTINGS = 1;
		private const int PAGE_RUN = 2;

		#region Fields

		private SELabel _verticalLabel;
		private SELabel _titleLabel;
		private SEButton _cancelButton;
		private SEButton _backButton;
		private SEButton _nextButton;
		private SEButton _movieButton;
		private SEButton _exeButton;
		private SEButton _exe2Button;
		private SEButton _saverButton;
		private Panel _pagePanel;
		private Panel _typePage;

		/// <summary>
		/// The page control shown in _pagePanel. Every page but the type page is built when it is
		/// shown and disposed when it is left, so it reads the current choices again.
		/// </summary>
		private Control _currentPage;
		private ExportRunCtrl _runCtrl;
		private int _page = PAGE_TYPE;

		private TExportType _type = TExportType.EXPORT_MOVIE;
		private bool _typeChosen = false;
		/// <summary>
		/// Set by AuthorizeNext, cleared when another type is chosen, so coming back to the
		/// settings page keeps Next enabled for a file already chosen.
		/// </summary>
		private bool _nextAuthorized = false;
		private bool _navigation = false;

		private string _exportFilename = "";
		private string _exportTitle = "";
		private string _additionalCommandLine = "";
		private int _moviePreset;
		private int _movieFormat;
		private int _movieVCodec;
		private int _movieACodec;
		private int _movieWidth;
		private int _movieHeight;
		private int _movieFps;
		private int _movieVideoBitRate;
		private int _movieAudioBitRate;
		private int _movieSoundQuality;
		private bool _movieRatioConstrain;
		private int _quality;

		#endregion

		#region Properties

		public TExportType Type { get { return _type; } }
		public string ExportFilename { get { return _exportFilename; } set { _exportFilename = value; } }
		public string ExportTitle { get { return _exportTitle; } set { _exportTitle = value; } }
		public string AdditionalCommandLine { get { return _additionalCommandLine; } set { _additionalCommandLine = value; } }

		/// <summary>
		/// Position in MoviePresets.GetPresets(); the position after the last preset is Custom.
		/// </summary>
		public int MoviePreset { get { return _moviePreset; } set { _moviePreset = value; } }
		/// <summary>
		/// Position in MovieFormats.GetFormats().
		/// </summary>
		public int MovieFormat { get { return _movieFormat; } set { _movieFormat = value; } }
		/// <summary>
		/// Position in VideoCodecs.GetCodecs().
		/// </summary>
		public int MovieVCodec { get { return _movieVCodec; } set { _movieVCodec = value; } }
		/// <summary>
		/// Position in AudioCodecs.GetCodecs().
		/// </summary>
		public int MovieACodec { get { return _movieACodec; } set { _movieACodec = value; } }
		public int MovieWidth { get { return _movieWidth; } set { _movieWidth = value; } }
		public int MovieHeight { get { return _movieHeight; } set { _movieHeight = value; } }
		public int MovieFps { get { return _movieFps; } set { _movieFps = value; } }
		/// <summary>
		/// In kbit/s.
		/// </summary>
		public int MovieVideoBitRate { get { return _movieVideoBitRate; } set { _movieVideoBitRate = value; } }
		/// <summary>
		/// In kbit/s.
		/// </summary>
		public int MovieAudioBitRate { get { return _movieAudioBitRate; } set { _movieAudioBitRate = value; } }
		/// <summary>
		/// Audio sample rate in Hz.
		/// </summary>
		public int MovieSoundQuality { get { return _movieSoundQuality; } set { _movieSoundQuality = value; } }
		public bool MovieRatioConstrain { get { return _movieRatioConstrain; } set { _movieRatioConstrain = value; } }
		/// <summary>
		/// Position in the H.264 quality list of ExportMovieCtrl.
		/// </summary>
		public int Quality { get { return _quality; } set { _quality = value; } }

		/// <summary>
		/// True when the show can give a sound track: it has a music, or a movie object or movie
		/// background that may carry audio. These are the sources CreateMovieSound mixes.
		/// </summary>
		public bool HasSound
		{
			get
			{
				SEFile doc = MainForm.Instance().getCurrentDoc();
				if (doc.Musics.Count > 0)
					return true;
				foreach (SEObject o in doc.Objects)
				{
					if (o.TypeID == 1)
						return true;
				}
				foreach (SEBackground b in doc.Backgrounds)
				{
					if (b.TypeID >= 130 && b.TypeID < 140)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Set by the run page: false while the export runs, true once it has succeeded. Back and
		/// Finish follow it.
		/// </summary>
		public bool EnableNavigation
		{
			set
			{
				_navigation = value;
				_backButton.Enabled = value;
				_nextButton.Enabled = value;
			}
		}

		#endregion

		public ExportWizardBase()
		{
			InitializeComponent();
			SetText();
			ShowPage(PAGE_TYPE);
		}

		private void SetText()
		{
			this.Text = Resources.ExportTitle;
			_verticalLabel.Text = Resources.ExportVerticalTitle;
			_cancelButton.Text = Resources.ExportButtonCancel;
			_backButton.Text = Resources.ExportButtonPrevious;
			_nextButton.Text = Resources.ExportButtonNext;
			_movieButton.Text = Resources.ExportToMovieTextButton;
			_exeButton.Text = Resources.ExportToExeTextButton;
			_exe2Button.Text = Resources.ExportToExeTextButton2;
			_saverButton.Text = Resources.ExportToSaverTextButton;
		}

		/// <summary>
		/// Called by the settings pages once a file name (and, for the installer, a title) is
		/// given.
		/// </summary>
		public void AuthorizeNext()
		{
			_nextAuthorized = true;
			_nextButton.Enabled = true;
		}

		/// <summary>
		/// Replaces the page in the panel and sets the buttons for it. Building the run page
		/// starts the export.
		/// </summary>
		private void ShowPage(int page)
		{
			if (_currentPage != null)
			{
				_pagePanel.Controls.Remove(_currentPage);
				if (_currentPage != _typePage)
					_currentPage.Dispose();
			}
			_runCtrl = null;
			_page = page;

			_backButton.Enabled = (page != PAGE_TYPE);
			if (page == PAGE_RUN)
				_nextButton.Text = Resources.ExportButtonFinish;
			else
				_nextButton.Text = Resources.ExportButtonNext;

			if (page == PAGE_TYPE)
			{
				_titleLabel.Text = Resources.ExportTitle;
				_nextButton.Enabled = _typeChosen;
				_currentPage = _typePage;
			}
			else if (page == PAGE_SETTINGS)
			{
				_titleLabel.Text = Resources.ExportChooseFilename;
				// Set before the page is built, because its constructor may call AuthorizeNext.
				_nextButton.Enabled = _nextAuthorized;
				if (_type == TExportType.EXPORT_MOVIE)
					_currentPage = new ExportMovieCtrl(this);
				else
					_currentPage = new ExportNameCtrl(this);
			}
			else
			{
				_titleLabel.Text = Resources.ExportCreateProgress;
				// The run page enables these again through EnableNavigation once it succeeds.
				EnableNavigation = false;
				Log.WriteInFile("ExportWizardBase: start export " + _type + " to " + _exportFilename);
				_runCtrl = new ExportRunCtrl(this);
				_currentPage = _runCtrl;
			}

			_currentPage.Location = new Point(0, 0);
			_pagePanel.Controls.Add(_currentPage);
		}

		/// <summary>
		/// A new type forgets the file name chosen for the previous one, since its extension and
		/// meaning differ.
		/// </summary>
		private void ChooseType(TExportType type)
		{
			if (!_typeChosen || type != _type)
			{
				_exportFilename = "";
				_nextAuthorized = false;
			}
			_type = type;
			_typeChosen = true;
			ShowPage(PAGE_SETTINGS);
		}

		/// <summary>
		/// Stops a running export. A finished one has nothing left to stop.
		/// </summary>
		private void StopExport()
		{
			if (_runCtrl != null && !_navigation)
			{
				_runCtrl.StopExport();
				_runCtrl = null;
			}
		}

		#region Event handlers

		void _movieButton_Clicked(object sender, EventArgs e)
		{
			// A movie needs the show's length: a slide that waits for a click has none.
			if (MainForm.Instance().getCurrentDoc().getTotalTime() == 0)
			{
				SEMessageBox.ShowError(Resources.ErrorTitle, Resources.ExportCannotClick, MainForm.Instance());
				return;
			}
			ChooseType(TExportType.EXPORT_MOVIE);
		}

		void _exeButton_Clicked(object sender, EventArgs e)
		{
			ChooseType(TExportType.EXPORT_EXE);
		}

		void _exe2Button_Clicked(object sender, EventArgs e)
		{
			ChooseType(TExportType.EXPORT_EXE2);
		}

		void _saverButton_Clicked(object sender, EventArgs e)
		{
			ChooseType(TExportType.EXPORT_SAVER);
		}

		void _nextButton_Clicked(object sender, EventArgs e)
		{
			// On the run page the button reads Finish.
			if (_page == PAGE_RUN)
			{
				DialogResult = DialogResult.OK;
				Close();
				return;
			}
			ShowPage(_page + 1);
		}

		void _backButton_Clicked(object sender, EventArgs e)
		{
			ShowPage(_page - 1);
		}

		void _cancelButton_Clicked(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Cancel, the close box and Finish all pass here.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			StopExport();
			base.OnFormClosing(e);
		}

		#endregion

		private void InitializeComponent()
		{
			_verticalLabel = new SELabel(SELabel.LabelType.VERTICAL);
			_titleLabel = new SELabel(SELabel.LabelType.ANTIALIAS);
			_cancelButton = new SEButton();
			_backButton = new SEButton();
			_nextButton = new SEButton();
			_movieButton = new SEButton();
			_exeButton = new SEButton();
			_exe2Button = new SEButton();
			_saverButton = new SEButton();
			_pagePanel = new Panel();
			_typePage = new Panel();

			this.SuspendLayout();

			_verticalLabel.Image = Resources.export;
			_verticalLabel.Location = new Point(0, 0);
			_verticalLabel.Size = new Size(50, 410);

			_titleLabel.Big = true;
			_titleLabel.Location = new Point(60, 8);

			_pagePanel.BackColor = Color.Transparent;
			_pagePanel.Location = new Point(60, 40);
			_pagePanel.Size = new Size(660, 330);

			// The type page: one large button per export type, each with its picture.
			_typePage.BackColor = Color.Transparent;
			_typePage.Location = new Point(0, 0);
			_typePage.Size = new Size(660, 330);
			SEButton[] typeButtons = { _movieButton, _exeButton, _exe2Button, _saverButton };
			Bitmap[] typeImages = { Resources.export_movie, Resources.export_exe, Resources.export_exe2, Resources.export_saver };
			for (int i = 0; i < typeButtons.Length; i++)
			{
				typeButtons[i].Image = typeImages[i];
				typeButtons[i].SetImageAlternateLayout();
				typeButtons[i].Location = new Point(20, 10 + i * 78);
				typeButtons[i].Size = new Size(600, 70);
				_typePage.Controls.Add(typeButtons[i].InnerControl);
			}
			_movieButton.Clicked += new EventHandler(_movieButton_Clicked);
			_exeButton.Clicked += new EventHandler(_exeButton_Clicked);
			_exe2Button.Clicked += new EventHandler(_exe2Button_Clicked);
			_saverButton.Clicked += new EventHandler(_saverButton_Clicked);

			_cancelButton.Location = new Point(60, 376);
			_cancelButton.Size = new Size(100, 25);
			_cancelButton.Clicked += new EventHandler(_cancelButton_Clicked);

			_backButton.Location = new Point(510, 376);
			_backButton.Size = new Size(100, 25);
			_backButton.Clicked += new EventHandler(_backButton_Clicked);

			_nextButton.Location = new Point(620, 376);
			_nextButton.Size = new Size(100, 25);
			_nextButton.Clicked += new EventHandler(_nextButton_Clicked);

			this.Controls.Add(_verticalLabel.InnerControl);
			this.Controls.Add(_titleLabel.InnerControl);
			this.Controls.Add(_pagePanel);
			this.Controls.Add(_cancelButton.InnerControl);
			this.Controls.Add(_backButton.InnerControl);
			this.Controls.Add(_nextButton.InnerControl);

			// Scaled with the font like the page controls, so they keep fitting the page area.
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(730, 410);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "ExportWizardBase";
			this.ResumeLayout(false);
		}
	}
}
