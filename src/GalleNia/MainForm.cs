using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using SEForms;
using SEForms.Forms;
using GalleNia.SEControls;
using GalleNia;
using GalleNia.Tools;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.tabs.main;
using GalleNia.tabs.transitions;
using GalleNia.tabs.background;
using GalleNia.tabs.audio;

namespace GalleNia
{
	/// <summary>
	/// Main application form.
	/// </summary>
	public class MainForm : SEForm, SEToolbarListener
	{
		private const string		TMP_FILE_PATH 		= "/tmp/";
		private const string		TMP_FILE_NAME 		= "tmp.set";
		private const string		FONT_PATH			= "/Data/Fonts/";
		private const string		TMP_EXPORT_FILE_PATH 		= "/tmp_exp/";
		private const string		TOOLBAR_NEW			= "NEW";
		private const string		TOOLBAR_OPEN		= "OPEN";
		private const string		TOOLBAR_SAVE		= "SAVE";
		private const string		TOOLBAR_ADD			= "ADD";
		private const string		TOOLBAR_REMOVE		= "REMOVE";
		private const string		TOOLBAR_UP			= "UP";
		private const string		TOOLBAR_DOWN		= "DOWN";
		private const string		TOOLBAR_PLAYONE 	= "PLAYONE";
		private const string		TOOLBAR_PLAY		= "PLAY";
		private const string		TOOLBAR_HELP		= "HELP";
		private const string		TOOLBAR_BUY			= "BUY";
		private static MainForm		_mainForm 			= null;
		public	static string		VERSION 			= "1.10.3";

		// Variables
		private static string		_commandLineFilename = null;

		// Menu components.
		private SEMenuItem _menuFileMenu;
		private SEMenuItem _menuNewItem;
		private SEMenuItem _menuOpenItem;
		private SEMenuItem _menuMergeItem;
		private SEMenuItem _menuSaveItem;
		private SEMenuItem _menuSaveAsItem;
		private SEMenuItem _menuPrintItem;
		private SEMenuItem _menuExitItem;
		private SEMenuItem _menuExportItem;
		private SEMenuItem _menuExportGifItem;
		private SEMenuItem _menuExportBannerItem;
		private SEMenuItem _menuPPExportItem;
		private SEMenuItem _menuPPImportItem;
		private SEMenuItem _menuBatchImportItem;
		private SEMenuItem _menuEditEdit;
		private SEMenuItem _menuEditRedo;
		private SEMenuItem _menuEditUndo;
		private SEMenuItem _menuProjectMenu;
		private SEMenuItem _menuPlayOneItem;
		private SEMenuItem _menuPlayOneFSItem;
		private SEMenuItem _menuTalkOverItem;
		private SEMenuItem _menuMusicSyncItem;
		private SEMenuItem _menuPlayAllItem;
		private SEMenuItem _menuSettingsItem;
		private SEMenuItem _menuTools;
		private SEMenuItem _menuOptions;
		private SEMenuItem _menuFonts;
		private SEMenuItem _menuShuffleTransitions;
		private SEMenuItem _menuHelpMenu;
		private SEMenuItem _menuHelpItem;
		private SEMenuItem _menuAboutItem;
		private SEMenuItem _menuWebItem;
		private SEMenuItem _menuWebBgItem;
		private SEMenuItem _menuBuyItem;
		private SEMenuItem _menuUpgradeProItem;
		
		// Toolbar.
		SEToolbar _toolbar;

		// Left panel containing slides.
		SlidePanel _slidePanelCtrl;
		
		// MRU handling
		SEMruMenu _menuMRU;

		// Tab control.
		SETabControl _tabCtrl;

		// Tab to store slides.
		private GalleNia.tabs.main.Tab _tabMainPage;
		
		// Tabs to store slides properties.
		private GalleNia.tabs.background.BackgroundSelectionPanel _backPropertiesPanel;
		private GalleNia.tabs.audio.AudioSelectionPanel 	_audioPropertiesPanel;
		private GalleNia.tabs.transitions.StandardTransitionSelectionPanel _animPropertiesPanel;
		private GalleNia.tabs.transitions.InitialTransitionSelectionPanel _initialAnimPropertiesPanel;

		private SEFile _currentFile;

		// Play one slide
		private SEProcess _processPlayOne;

		/// <summary>
		/// Returns the png images temporary location.
		/// </summary>
		public string TmpPath
		{
			get
			{				
				// Reading this property creates the folder as a side effect. It returns only the
				// relative part, which callers prefix with GetTmpPath().
				System.IO.Directory.CreateDirectory( GeneralTool.GetTmpPath() + TMP_FILE_PATH);
				return TMP_FILE_PATH;
			}
		}

		/// <summary>
		/// Returns the png images temporary location for export.
		/// </summary>
		public string TmpExportPath
		{
			get
			{				
				// Reading this property creates the export folder as a side effect. Like TmpPath,
				// it returns only the relative part.
				System.IO.Directory.CreateDirectory( GeneralTool.GetTmpPath() + TMP_EXPORT_FILE_PATH);
				return TMP_EXPORT_FILE_PATH;
			}
		}
		/// <summary>
		/// Returns the temporary file name.
		/// </summary>
		public string TmpFilename
		{
			get
			{
				return TMP_FILE_NAME;
			}
		}
		/// <summary>
		/// Returns path of the application
		/// </summary>
		public static string AppPath
		{
			get
			{
				// GetAppDir has no trailing separator, so one is appended here.
				return GeneralTool.GetAppDir() + GeneralTool.Slash;
			}
		}
		
		/// <summary>
		/// Returns the temporary texture location.
		/// </summary>
		public string TexturePath
		{
			get
			{				
				return GeneralTool.Slash + "Data" + GeneralTool.Slash + "textures" + GeneralTool.Slash;
			}
		}

		/// <summary>
		/// Returns the full path to textures.
		/// </summary>
		public string TextureFullPath
		{
			get
			{
				return AppPath + TexturePath;
			}
		}

		/// <summary>
		/// Returns the temporary background location.
		/// </summary>
		public static string BackgroundPath
		{
			get
			{				
				return GeneralTool.Slash + "Data" + GeneralTool.Slash + "backgrounds" + GeneralTool.Slash;
			}
		}

		/// <summary>
		/// Returns the full path to backgrounds
		/// </summary>
		public static string BackgroundFullPath
		{
			get
			{
				return AppPath + BackgroundPath;
			}
		}

		/// <summary>
		/// Returns the path containing 2d fonts.
		/// </summary>
		public string Font2DPath
		{
			get
			{
				return GeneralTool.GetAppDir() + FONT_PATH;
			}
		}

		/// <summary>
		/// Set the string used if we want to open a file given in command line
		/// </summary>
		public static string CommandLineFilename
		{
			set
			{
				_commandLineFilename = value;
			}
		}


		/// <summary>
		/// Constructor
		/// </summary>
		public MainForm( string filename ) : base( 1224, 768, true, false, null )
		{
			Log.WriteInFile( "Starting Main form" );
			_mainForm = this;

			// Create required directory
			Log.WriteInFile( "Create Dir: " + GeneralTool.GetTmpPath() + TmpPath );
			System.IO.Directory.CreateDirectory( GeneralTool.GetTmpPath() + TmpPath);
			
			Log.WriteInFile( "Create Graphics" );
			Graphics gs = this.CreateGraphics();

			Log.WriteInFile( "Get Screen DPI" );
			GeneralTool.GetScreenDPI( gs );

			Log.WriteInFile( "Init general tool" );
			GeneralTool.Init();

			Log.WriteInFile( "Skin Init" );
			SESkin.Init();

			Log.WriteInFile( "Initialize component" );
			InitializeComponent();

			Log.WriteInFile( "Create toolbar" );
			CreateToolbar();

			Log.WriteInFile( "Create menu" );
			CreateMenu();

			_slidePanelCtrl.MainForm = this;

			// Initialize the current file.
			Log.WriteInFile( "Creating SE file" );
			_currentFile = new SEFile( this );
			_currentFile.NewDocument();

			// link SE file with panel.
			_backPropertiesPanel.CurrentFile		= _currentFile;
			_audioPropertiesPanel.CurrentFile 		= _currentFile;
			_animPropertiesPanel.CurrentFile 		= _currentFile;
			_initialAnimPropertiesPanel.CurrentFile = _currentFile;

			Log.WriteInFile( "Update title" );
			UpdateTitle();

			Log.WriteInFile( "Update toolbar" );
			UpdateToolbarMenu();

			Log.WriteInFile( "Update slide ctrl" );
			UpdateSlideCtrl( true );

			Log.WriteInFile( "Load form dimension and location" );

			Log.WriteInFile( "Check filename" );
			if( filename != null && filename != "" )
			{
				// A relative command-line path is resolved against the current directory now, at
				// startup.
				filename = Path.GetFullPath( filename );
			}
			// This replaces any value set earlier through CommandLineFilename with the constructor
			// argument.
			_commandLineFilename = filename;

			this.Shown += new EventHandler( MainForm_Shown );

			Log.WriteInFile( "Update undo redo" );
			// With KeyPreview set, the form receives key events before the focused child control.
			this.KeyPreview = true;

			SETimer tmrThumbnail = new SETimer();
			tmrThumbnail.Interval = 1000;
			tmrThumbnail.Tick += new EventHandler( thumbnailTimer_Tick );
			tmrThumbnail.Enabled = true;
			UpdateUndoRedo();
			// The first layout is forced here because no SizeChanged event has fired yet.
			this.MainForm_SizeChanged( null, null );
		}

		// Timer to update thumbnail
		private void thumbnailTimer_Tick( object sender, EventArgs e )
		{
			try
			{
				// With no slide selected (-1) there is no thumbnail to refresh.
				if( _slidePanelCtrl.SelectedSlide == -1 )
				{
					return;
				}
				// Get the current main panel
				Bitmap tmp = _tabMainPage.GetThumbnail();

				// Display for current thumbnail
				SESlide s = getCurrentDoc().Slides[_slidePanelCtrl.SelectedSlide];

				// Each tick, once a second, re-renders the selected slide from the main tab so its
				// thumbnail follows the edits.
				ThumbnailManager.Refresh( s.Name, tmp );
				_slidePanelCtrl.UpdateSelectedSlide();
			}
			catch( Exception ex )
			{
				// Failures are only logged, so a bad tick never reaches the thread exception
				// handler and the next tick tries again.
				Log.WriteInFile( "Exception when updating thumbnail:" + ex.Message );
			}
		}

		// Update all thumbnails
		private void UpdateAllThumbnails()
		{
			this.WaitCursor = true;
			SEWaitDialog waitDlg = new SEWaitDialog( Properties.Resources.RefreshingThumbnails );
			SEWaitDialog.SEWaitWorkMethod wwm = delegate()
			{
				UpdateAllThumbnails( waitDlg, 0, 100, false );
			};
			waitDlg.SEShowModal( this, wwm );
			this.WaitCursor = false;
		}

		// Update all thumbnails
		private void UpdateAllThumbnails( SEWaitDialog dlg, int min, int max, bool force )
		{
			int curSlide = _slidePanelCtrl.SelectedSlide;
			string old = dlg.Status;
			string currentMachineName = System.Environment.MachineName;
			bool mustRefreshAll = false;
			// Cached thumbnails are reused only when the document was last handled on this machine
			// and force is false. Otherwise every slide is rendered again.
			if( currentMachineName != getCurrentDoc().LastMachineName )
			{
				mustRefreshAll = true;
			}
			if( force )
			{
				mustRefreshAll = true;
			}
			
			for( int i = 0; i < getCurrentDoc().Slides.Count; i++ )
			{
				// This pumps messages on each slide so the wait dialog keeps repainting during a
				// long refresh.
				System.Windows.Forms.Application.DoEvents();

				// Display slide.
				SESlide s = getCurrentDoc().Slides[i];

				// Display for current thumbnail
				if( mustRefreshAll )
				{
					// GetThumbnail renders the main tab's current slide, so the slide must be
					// selected and pushed to the panels through OnSlideSelection before the
					// capture.
					_slidePanelCtrl.SelectedSlide = i;
					OnSlideSelection( i );
					
					SEResourceManager.CleanDisposed();
					Bitmap tmp = _tabMainPage.GetThumbnail();
					ThumbnailManager.Refresh( getCurrentDoc().Slides[_slidePanelCtrl.SelectedSlide].Name, tmp );
					_slidePanelCtrl.UpdateSelectedSlide();
				}
				else
				{
					// LoadCache returning false means no cached image exists for this slide name,
					// so the slide is rendered as in the refresh-all branch.
					if( ThumbnailManager.LoadCache( s.Name ) )
					{
						_slidePanelCtrl.UpdateSlideThumbnail( i );
					}
					else
					{
						_slidePanelCtrl.SelectedSlide = i;
						OnSlideSelection( i );
						
						SEResourceManager.CleanDisposed();
						Bitmap tmp = _tabMainPage.GetThumbnail();
						ThumbnailManager.Refresh( getCurrentDoc().Slides[_slidePanelCtrl.SelectedSlide].Name, tmp );
						_slidePanelCtrl.UpdateSelectedSlide();
					}
				}

				// Update progress bar.
				dlg.UpdateDisplay(min + (i * (max - min)) / getCurrentDoc().Slides.Count, old + " (" + i + "/" + getCurrentDoc().Slides.Count + ")" );
			}
			// The selection seen on entry is restored and pushed back to the panels, including -1
			// when nothing was selected.
			_slidePanelCtrl.SelectedSlide = curSlide;
			OnSlideSelection( curSlide );
		}

		/// <summary>
		/// Manage keys events.
		/// </summary>
		/// <param name="k">Pressed key.</param>
		protected override void OnKeyDown( SEForm.TKeys k )
		{
			// PageUp and PageDown work on any tab. With nothing selected (-1) and at least one
			// slide, PageDown selects slide 0.
			if( k == SEForm.TKeys.PAGEUP )
			{
				int currentSelectedSlide = _slidePanelCtrl.SelectedSlide;
				if( currentSelectedSlide > 0 )
				{
					_slidePanelCtrl.SelectedSlide	= currentSelectedSlide - 1;
					OnSlideSelection( _slidePanelCtrl.SelectedSlide );
				}
			}

			if( k == SEForm.TKeys.PAGEDOWN )
			{
				int currentSelectedSlide = _slidePanelCtrl.SelectedSlide;
				if( currentSelectedSlide < getCurrentDoc().Slides.Count - 1 )
				{
					_slidePanelCtrl.SelectedSlide = _slidePanelCtrl.SelectedSlide + 1;
					OnSlideSelection( _slidePanelCtrl.SelectedSlide );
				}
			}

			// The shortcut below only works on the main tab.
			if( _tabCtrl.SelectedIndex > 0 )
			{
				return;
			}
			
			// If the tab slide need key events, they will be handled by slide tab.
			if( _tabMainPage.NeedKeyEvents )
			{
				return;
			}

			// Delete key
			if( k == SEForm.TKeys.DELETE )
			{
				_tabMainPage.RemoveSelectedObject();
			}
		}
		
		/// <summary>
		/// Returns current document being edited
		/// </summary>
		/// <returns>Current document</returns>
		public SEFile getCurrentDoc()
		{
			return _currentFile;
		}

		/// <summary>
		/// Initialize form component.
		/// </summary>
		private void InitializeComponent()
		{
			Log.WriteInFile( "Initialize Component (1)" );

			_slidePanelCtrl							= new SlidePanel();
			// If Black OR Xp blue skin, then we need to display icons at the left.
			if( SESkin.Skin == SESkin.Style.BLACK || SESkin.Skin == SESkin.Style.BLUE)
			{
				_tabCtrl = new SETabControl( true );
			}
			else
			{
				_tabCtrl = new SETabControl( false );
			}

			Log.WriteInFile( "Initialize Component (6)" );

			_tabMainPage							= new GalleNia.tabs.main.Tab();

			Log.WriteInFile( "Initialize Component (7)" );
			
			_backPropertiesPanel					= new GalleNia.tabs.background.BackgroundSelectionPanel();
			
			Log.WriteInFile( "Initialize Component (8)" );
			
			_audioPropertiesPanel					= new GalleNia.tabs.audio.AudioSelectionPanel();
			
			Log.WriteInFile( "Initialize Component (9)" );
			
			_animPropertiesPanel					= new GalleNia.tabs.transitions.StandardTransitionSelectionPanel();
			_initialAnimPropertiesPanel				= new GalleNia.tabs.transitions.InitialTransitionSelectionPanel();
			
			Log.WriteInFile( "Initialize Component (10)" );
    
			Controls.Add( _slidePanelCtrl );
			Controls.Add( _tabCtrl );
			_tabCtrl.AddTab( Properties.Resources.TabMain,				_tabMainPage,				Properties.Resources.kpersonalizer );
			_tabCtrl.AddTab( Properties.Resources.TabBack,				_backPropertiesPanel,		Properties.Resources.background_24);
			_tabCtrl.AddTab( Properties.Resources.TabEndTransition,		_animPropertiesPanel,		Properties.Resources.icon_transition_24 );
			_tabCtrl.AddTab( Properties.Resources.musicGroupText,		_audioPropertiesPanel,		Properties.Resources.sound24 );

			this.Text 								= "GalleNia - v 1.10.3";

			Log.WriteInFile( "Initialize Component (18)" );

			Log.WriteInFile( "Initialize Component (19)" );

			this.SizeChanged += new EventHandler( MainForm_SizeChanged );
		}

		private void MainForm_SizeChanged( object sender, EventArgs e )
		{
			Size s = ClientSize;
			int widthCol = 150;
			// The panels start 2 pixels above the toolbar's bottom edge. With the toolbar at Y 50
			// and 40 pixels high, this gives 88. The left slide column is fixed at 150 pixels.
			int topPanel = _toolbar.Location.Y + _toolbar.Size.Height - 2;
			_slidePanelCtrl.Location = new Point( 0, topPanel );
			_slidePanelCtrl.Size = new Size( widthCol, s.Height - topPanel );
			_tabCtrl.Location = new Point( widthCol, topPanel );
			_tabCtrl.Size = new Size( s.Width - widthCol, s.Height - topPanel );
		}

		/// <summary>
		/// Event when the user clicked the menu "Shuffle Transitions".
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnShuffleTransitions(object sender, System.EventArgs e)
		{
			Transitions.ShuffleTransitions.Shuffle();
			UpdateProperties();
		}

		/// <summary>
		/// Application entry point.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// DEBUG as the first argument turns on the log file and is never taken as a file name.
			if( args.Length > 0 && args[0] == "DEBUG" )
			{
				Log.EnableLogFile();
			}
			Log.WriteInFile( "Starting BE/SE" );


			// The exception handlers are registered before any window exists, so startup failures
			// also reach the exception dialog.
			AppDomain.CurrentDomain.UnhandledException	+= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			Application.ThreadException					+= new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

			// Both calls must come before the first window is created.
			Application.EnableVisualStyles(); 
			Application.SetCompatibleTextRenderingDefault(false);

			Log.WriteInFile( "About to set language!" );
			// The thread language is set before the splash screen so its resources load in that
			// language.
			GeneralTool.SetThreadLanguage();

			Log.WriteInFile( "Language set" );

			// Display the splash screen
			SplashScreen.ShowSplash();
			SEApplication.DoEvents();

			Log.WriteInFile( "ShowSplash done" );

			// Security!!! Give an error message if the security manager is not running or is debugged
			bool result = true;
			if( !System.Security.SecurityManager.SecurityEnabled )
			{
				result = false;
			}
			if( System.Diagnostics.Debugger.IsAttached )
			{
				result = false;
			}
			
			if( !result )
			{
				DisplayError( "An error occured launching gallenia (Error 126)" , "Please contact GalleNia for more information" );
			}

			Log.WriteInFile( "Check arguments" );

			string arg = null;
			if( args.Length > 0 && args[0] != "DEBUG" )
			{
				arg = args[0];
			}

			SEApplication.DisplaySE( arg );
		}

		/// <summary>
		/// Application entry point.
		/// </summary>
		static void ORI_Main(string[] args)
		{
			if( args.Length > 0 && args[0] == "DEBUG" )
			{
				Log.EnableLogFile();
			}
			Log.WriteInFile( "Starting BE/SE" );


			AppDomain.CurrentDomain.UnhandledException	+= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			Application.ThreadException					+= new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

			Application.EnableVisualStyles(); 
			Application.SetCompatibleTextRenderingDefault(false);

			Log.WriteInFile( "About to set language!" );
			GeneralTool.SetThreadLanguage();

			Log.WriteInFile( "Language set" );

			// Security!!! Give an error message if the security manager is not running or is debugged
			bool result = true;
			if( !System.Security.SecurityManager.SecurityEnabled )
			{
				result = false;
			}
			if( System.Diagnostics.Debugger.IsAttached )
			{
				result = false;
			}
			
			if( !result )
			{
				DisplayError( "An error occured launching gallenia (Error 126)" , "Please contact GalleNia for more information" );
			}

			Log.WriteInFile( "Check arguments" );

			string arg = null;
			if( args.Length > 0 && args[0] != "DEBUG" )
			{
				arg = args[0];
			}

			// Display the splash screen
			SplashScreen.ShowSplash();
			SEApplication.DisplaySE( arg );
		}

		/// <summary>
		/// Check the registration of this product.
		/// </summary>
		/// <returns>Always true.</returns>
		private bool CheckRegistration()
		{
			return true;
		}

		/// <summary>
		/// Method to handle unhandled Exceptions.
		/// </summary>
		private static void CurrentDomain_UnhandledException( object sender, UnhandledExceptionEventArgs e )
		{
			ExceptionDlg exD = new ExceptionDlg( (Exception)e.ExceptionObject , "1.10.3" );
			exD.ShowModal();
		}

		/// <summary>
		/// Method to handle unhandled Exceptions.
		/// </summary>
		public static void Application_ThreadException( object sender, System.Threading.ThreadExceptionEventArgs e )
		{
			ExceptionDlg exD = new ExceptionDlg( e.Exception , "1.10.3" );
			exD.ShowModal();
		}

		public static MainForm Instance()
		{
			// Holds the most recently constructed MainForm, and null until the constructor has
			// run.
			return _mainForm;
		}



		private void MainForm_Shown( object sender, EventArgs e )
		{
			if( !CheckRegistration() )
			{
				this.Close();
				SEApplication.Exit();
				return;
			}

			Log.WriteInFile( "MainForm Shown" );

			// Open file
			if( _commandLineFilename == null || _commandLineFilename == "" )
			{
				Log.WriteInFile( "About to check registry" );
				int idx = Registry.GetInt( "Trial_Presentation", -1 );
				if( idx == -1 )
				{
					Random rand = new Random();

					// We only pick 1 file to say to the user:
					// - Quick start.pps file
					// - ror questions, need more ? Take a look at the File>Open this will help you
					// - Example basic project pps file
					idx = rand.Next( 1, 4 );
					idx = 3;
					Registry.SetInt( "Trial_Presentation", idx );
					GeneralTool.SendStats( "First Run", idx.ToString(), VERSION );
				}
				idx = 3;
				string commonDir = GeneralTool.GetCommonDocDir();

				Log.WriteInFile( "About to set command line filename" );
				_commandLineFilename = commonDir + "\\GalleNia/sample.sef";
				if( idx == 2 )
				{
					_commandLineFilename = commonDir + "\\GalleNia/example.sef";
				}
				if( idx == 3 )
				{
					_commandLineFilename = commonDir + "\\GalleNia/presentation.sef";
				}
			}

			SEWaitDialog.SEWaitWorkMethod wwm;

			// Open command line file
			if( _commandLineFilename != null )
			{
				this.WaitCursor = true;

				Log.WriteInFile( "About to create wait dialog" );
				SEWaitDialog waitDlg = new SEWaitDialog( Properties.Resources.SEFLoading );
				Log.WriteInFile( "Wait dialog created" );
				wwm = delegate()
				{
					try
					{
						Log.WriteInFile( "Opening:" + _commandLineFilename );
						// OpenArchive reports progress up to 80. The thumbnail pass fills 80 to
						// 100.
						this._currentFile.OpenArchive( _commandLineFilename, waitDlg, 80 );
						this._slidePanelCtrl.SelectedSlide = 0;
						UpdateTitle();
						UpdateSlideCtrl( true );
						UpdateToolbarMenu();
						UpdateAllThumbnails( waitDlg, 80, 100, false );
						this._currentFile.EnableSaveState( false );
						UpdateProperties();
						this._currentFile.EnableSaveState( true );
						_menuMRU.AddFile( _commandLineFilename );
					}
					catch( Exception ex )
					{
						// Open errors are only logged here. DisplayOpenStatus after the dialog
						// closes reports the result.
						Log.WriteInFile( "Opening error:" + ex.Message );
					}
				};
				waitDlg.SEShowModal( this, wwm );
				this._currentFile.DisplayOpenStatus();
				UpdateToolbarMenu();
				this.WaitCursor = false;
			}

			// Check version number
			Log.WriteInFile( "Version Check" );
			// The update message is shown only for an outdated version, and only if the user has
			// not turned it off.
			if( !SECheckVersion.IsLatestVersion() && !SECheckVersion.IsDoNotDisplayAnymoreChecked() )
			{
				SECheckVersion.DisplayMessage();
			}
			Log.WriteInFile( "Version Check done" );
		}

		/// <summary>
		/// Clean the tmp directory.
		/// </summary>
		private void CleanTmp()
		{
			string workPath = GeneralTool.GetTmpPath() + TmpPath;
			try
			{
				// Delete errors, such as a locked file, are ignored. The folder is recreated
				// either way.
				Directory.Delete( workPath, true );
			}
			catch( Exception )
			{}
			Directory.CreateDirectory( workPath );
		}

		/// <summary>
		/// Invoked when encounter an entry in the MRU list.
		/// </summary>
		/// <param name="number">Filename number selected in the list (index in the current mru list)</param>
		/// <param name="filename">Filename selected in the list.</param>
		private void OnMruFile(int number, string filename)
		{
			Focus();

			bool res = true;

			// Ask if someone wants to save the editing file.
			if(_currentFile.Modified)
			{
				SEMessageBox.TDialogResult choice = SEMessageBox.ShowQuestion( Properties.Resources.AreYouSureYouWantToQuitTitle, Properties.Resources.ExitConfirmation, MainForm.Instance() );
				// Yes
				if(choice == SEMessageBox.TDialogResult.YES)
				{
					OnSave(null, null);
					res = true;
					// May Be Cancel of the save dialog, let's check the file name
					if( _currentFile.Modified )
					{
						res = false;
					}
				}
				// Cancel
				else if(choice == SEMessageBox.TDialogResult.CANCEL)
				{
					res = false;
				}
			}

			// No or other choice, not modified.
			if( res == false )
			{
				return;
			}

			// Load the file.
			OpenProject( filename , true , number );
		}

		/// <summary>
		/// This method is invoked when the user selected Open in the File menu.
		/// It will check if the current document is modified.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event Parameters.</param>
		void OnOpen(object sender, System.EventArgs e)
		{
			Focus();

			bool res = true;

			// Ask if someone wants to save the editing file.
			if(_currentFile.Modified)
			{
				SEMessageBox.TDialogResult result = SEMessageBox.ShowQuestion( Properties.Resources.AreYouSureYouWantToQuitTitle, Properties.Resources.ExitConfirmation, MainForm.Instance() );
				// Yes
				if( result == SEMessageBox.TDialogResult.YES )
				{
					OnSave(null, null);
					res = true;
					// May Be Cancel of the save dialog, let's check the file name
					if( _currentFile.Modified )
					{
						res = false;
					}
				}
				else if( result == SEMessageBox.TDialogResult.CANCEL )
				{
					res = false;
				}
			}

			// No or other choice, not modified.
			if( res == false )
			{
				return;
			}

			SEOpenDialog ofDlg = new SEOpenDialog();
			ofDlg.SetFilter( Properties.Resources.FilterSefDocuments );
			if( ofDlg.Show() )
			{
				OpenProject( ofDlg.Filename , false , 0 );
			}
		}
		
		public void OpenProject( string filename , bool fromMRU , int mruNumber )
		{
			this.WaitCursor = true;

			SEWaitDialog waitDlg = new SEWaitDialog( Properties.Resources.SEFLoading );
			SEWaitDialog.SEWaitWorkMethod wwm = delegate()
			{
				SEResourceManager.Clean();
				SETextResourceManager.Clean();
				ThumbnailManager.Clear();
				GeneralTool.CleanGC();
				// File successfully selected.
				this._currentFile.NewDocument();
				UpdateTitle();
				UpdateSlideCtrl( true );
				UpdateToolbarMenu();
				UpdateProperties();
				// OpenArchive reports progress up to 80 and the thumbnail pass fills 80 to 100.
				if( this._currentFile.OpenArchive(filename, waitDlg, 80) )
				{
					if( this._currentFile.Slides.Count > 0 )
					{
						_initialAnimPropertiesPanel.CurrentSlide		= 0;
						_backPropertiesPanel.CurrentSlide				= 0;
						_animPropertiesPanel.CurrentSlide				= 0;
						_audioPropertiesPanel.CurrentSlide				= 0;
						this._slidePanelCtrl.SelectedSlide				= 0;
					}
					// Update the MRU list.
					if( fromMRU )
					{
						// A successful MRU open moves that entry to the top. A file picked through
						// the dialog is added instead.
						_menuMRU.SetFirstFile( mruNumber );
					}
					else
					{
						_menuMRU.AddFile( filename );
					}
				}
				else
				{
					if( fromMRU )
					{
						// An MRU entry that fails to open is dropped from the list.
						_menuMRU.RemoveFile( mruNumber );
					}
				}
				UpdateTitle();
				UpdateSlideCtrl( true );
				UpdateToolbarMenu();
				UpdateAllThumbnails( waitDlg, 80, 100, false );
				// Save state is off while the panels are loaded with the new slide, so filling
				// them is not recorded as a user edit.
				this._currentFile.EnableSaveState( false );
				UpdateProperties();
				this._currentFile.EnableSaveState( true );
			};
			waitDlg.SEShowModal( this, wwm );

			// The open result is shown only after the modal wait dialog has closed.
			this._currentFile.DisplayOpenStatus();
			UpdateToolbarMenu();
			this.WaitCursor = false;
		}

		/// <summary>
		/// To be called after an undo action to update current user interface.
		/// </summary>
		public void UpdateAfterUndo()
		{
			UpdateTitle();
			// false keeps the slide list's scroll position after an undo.
			UpdateSlideCtrl( false );
			UpdateToolbarMenu();
			UpdateProperties();
		}

		/// <summary>
		/// Display an error message.
		/// </summary>
		/// <param name="error">Error message.</param>
		public void DisplayError( string error , SEForm dlg )
		{
			DisplayError( error , "" , dlg );
		}

		public void DisplayError( string error )
		{
			DisplayError( error , "" , null );
		}

		/// <summary>
		/// Display an error message.
		/// </summary>
		/// <param name="error">Error message.</param>
		public static void DisplayError( string error , string error2 )
		{
			DisplayError( error, error2, null );
		}
		public static void DisplayError( string error , string error2 , SEForm dlg )
		{
			// Under mono a box shown from a worker thread gets no input: it is shown from the
			// thread of its owner window, and the worker waits until it is closed.
			SEForm owner = dlg != null ? dlg : MainForm.Instance();
			if( owner != null && owner.InnerControl.InvokeRequired )
			{
				owner.InnerControl.Invoke( new MethodInvoker( delegate { DisplayError( error , error2 , dlg ); } ) );
				return;
			}
			Console.WriteLine( "Display Error: " + error + " - " + error2 );
			Log.WriteInFile( "Display Error: " + error + " - " + error2 );
			// With no owner given, the message box is parented to the main form. In Main this runs
			// before any MainForm exists, so Instance() gives null there.
			if( dlg == null )
			{
				dlg = MainForm.Instance();
			}
			SEMessageBox.ShowError( Properties.Resources.ErrorTitle, error + Environment.NewLine + Environment.NewLine + error2 , dlg );
		}

		public void DisplayMessage( string error )
		{
			DisplayMessage( error, "" );
		}

		public void DisplayMessage( string error , string error2 )
		{
			SEMessageBox.ShowMessage( Properties.Resources.MessageTitle, error + Environment.NewLine + Environment.NewLine + error2 , MainForm.Instance() );
		}

		/// <summary>
		/// Display a warning to explain that a function is a commercial feature.
		/// </summary>
		public static void DisplayMessageBuy()
		{
			BuyReminderForm.ShowForm();
		}


		/// <summary>
		/// Event when the user asked to change slides order (Slide up).
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event Parameters.</param>
		public void OnSlideUp(object sender, EventArgs e)
		{
			Focus();
			int idx = _slidePanelCtrl.SelectedSlide;
			if( idx == 0 )
			{
				return;
			}
			InvertSlide( idx - 1, idx );
			UpdateSlideCtrl( false );
			// The new selection is set after UpdateSlideCtrl, which otherwise keeps the old index
			// and would leave the moved slide unselected.
			_slidePanelCtrl.SelectedSlide = idx - 1;
			UpdateProperties();
			UpdateToolbarMenu();
		}



		/// <summary>
		/// Event when the user asked to change slides order (Slide down).
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event Parameters.</param>
		public void OnSlideDown(object sender, EventArgs e)
		{
			Focus();
			int idx = _slidePanelCtrl.SelectedSlide;
			if( idx == getCurrentDoc().Slides.Count - 1)
			{
				return;
			}

			InvertSlide( idx, idx + 1 );
			UpdateSlideCtrl( false );
			// The new selection is set after UpdateSlideCtrl for the same reason as in OnSlideUp.
			_slidePanelCtrl.SelectedSlide = idx + 1;
			UpdateProperties();
			UpdateToolbarMenu();
		}

		/// <summary>
		/// Invert 2 slides.
		/// </summary>
		/// <param name="index1"></param>
		/// <param name="index2"></param>
		private void InvertSlide( int index1, int index2 )
		{
			// History Save
			SEFile.SaveUndoState();

			// Store all the possible slides we will invert.
			SESlide S1 = getCurrentDoc().Slides[index1];
			// S3, the slide after index2, stays null only when index2 is the last slide; the else
			// branch below then runs.
			SESlide S2 = getCurrentDoc().Slides[index2];
			SESlide S3 = null;
			if( index2 + 1 < getCurrentDoc().Slides.Count )
			{
				S3 = getCurrentDoc().Slides[index2 + 1];
			}

			// Store start/end transitions IDs of slides to be inverted.
			int s1start			= S1.StartTransitionID;
			int s2end			= S2.EndTransitionID;
			int s2start			= S2.StartTransitionID;
			int s3start			= -1;
			if( S3 != null )
			{
				s3start			= S3.StartTransitionID;
			}

			// Invert slides.
			getCurrentDoc().Slides[index1] = S2;
			getCurrentDoc().Slides[index2] = S1;
			// The last part.
			getCurrentDoc().Slides[index1].StartTransitionID = s1start;
			// With no following slide, the slide moved into index2 keeps S2's start ID. That
			// transition then takes the type, parameters and version of S2's end transition, with
			// the duration GetDuration gives for that type.
			if( S3 != null )
			{
				getCurrentDoc().Slides[index2].StartTransitionID = s3start;
				getCurrentDoc().Slides[index2 + 1].StartTransitionID = s2start;
			}
			else
			{
				getCurrentDoc().Slides[index2].StartTransitionID = s2start;
				getCurrentDoc().getTransition( s2start ).Duration = Transitions.BaseTransition.GetDuration( getCurrentDoc().getTransition( s2end ).TypeID , true );
				getCurrentDoc().getTransition( s2start ).TypeID = getCurrentDoc().getTransition( s2end ).TypeID;
				getCurrentDoc().getTransition( s2start ).Parameters = getCurrentDoc().getTransition( s2end ).Parameters;
				getCurrentDoc().getTransition( s2start ).Version = getCurrentDoc().getTransition( s2end ).Version;
			}
		}

		/// <summary>
		/// Called when the user wants to save the document.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnSave(object sender, System.EventArgs e)
		{
			Log.WriteInFile( "Entering MainForm::OnSave" );
			getCurrentDoc().checkFileIsCorrect();

			Log.WriteInFile( "MainForm::OnSave - after check file is correct" );

			Focus();

			Log.WriteInFile( "MainForm::OnSave after focus" );

			GeneralTool.CleanGC();

			Log.WriteInFile( "MainForm::OnSave after clean gc" );

			// A file name equal to the NewDocument resource string marks a project that was never
			// saved, which needs a path from Save As.
			if( _currentFile.Filename == Properties.Resources.NewDocument )
			{
				Log.WriteInFile( "MainForm::OnSave calling on save as" );
				OnSaveAs(sender, e);
			}
			else
			{
				// Save the archive
				Log.WriteInFile( "MainForm::OnSave about to display wait dlg" );
				Log.WriteInFile( "MainForm::OnSave _cf.filename: " + _currentFile.Filename );

				this.WaitCursor = true;
				SEWaitDialog wait = new SEWaitDialog( Properties.Resources.FileSaving );

				SEWaitDialog.SEWaitWorkMethod wwm = delegate()
				{
					Log.WriteInFile( "MainForm::OnSave before save archive" );
					_currentFile.SaveArchive( wait );
					Log.WriteInFile( "MainForm::OnSave after save archive" );
				};			
				Log.WriteInFile( "MainForm::OnSave about to display wait dlg modal" );
				wait.SEShowModal( this, wwm );
				Log.WriteInFile( "MainForm::OnSave wait dlg closed" );
				this.WaitCursor = false;
				Log.WriteInFile( "MainForm::OnSave mru call 2" );
				// The saved file is added to the MRU list only after the wait dialog has closed.
				_menuMRU.AddFile( _currentFile.Filename );
			}
			Log.WriteInFile( "Leaving MainForm::OnSave" );
		}

		/// <summary>
		/// Called when the user wants to create a new document.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnNew(object sender, System.EventArgs e)
		{
			Focus();

			bool res = true;

			// Ask if someone wants to save the editing file.
			if( _currentFile.Modified )
			{
				SEMessageBox.TDialogResult choice = SEMessageBox.ShowQuestion( Properties.Resources.AreYouSureYouWantToQuitTitle, Properties.Resources.ExitConfirmation, this );
				// Yes
				if(choice == SEMessageBox.TDialogResult.YES)
				{
					OnSave(null, null);
					res = true;
					// May Be Cancel of the save dialog, let's check the file name
					if( _currentFile.Modified )
					{
						res = false;
					}
				}
				// Cancel
				else if(choice == SEMessageBox.TDialogResult.CANCEL)
				{
					res = false;
				}
			}

			// No or other choice, not modified.
			if( res == false )
			{
				return;
			}

			// Every cache is cleared before the new empty document is created, so no resources or
			// thumbnails from the old project carry over.
			SEResourceManager.Clean();
			SETextResourceManager.Clean();
			ThumbnailManager.Clear();
			GeneralTool.CleanGC();
			this._currentFile.NewDocument();
			GeneralTool.CleanGC();
			UpdateTitle();
			UpdateSlideCtrl( true );
			UpdateToolbarMenu();
			UpdateProperties();
		}

		/// <summary>
		/// Called when the user wants to save the project under another name.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnSaveAs(object sender, System.EventArgs e)
		{
			Log.WriteInFile( "Entering MainForm::OnSaveAs" );
			Focus();

			SESaveDialog saveDialog = new SESaveDialog();
			saveDialog.SetFilter( Properties.Resources.FilterSefDocuments );

			Log.WriteInFile( "MainForm::OnSaveAs - About to show file dialog" );

			if( saveDialog.Show() )
			{
				Log.WriteInFile( "MainForm::OnSaveAs - dialog showed" );
				Log.WriteInFile( "MainForm::OnSaveAs - Filename: " + saveDialog.Filename );

				GeneralTool.CleanGC();
				// SaveArchive takes no path, so the chosen file name must be set on the document
				// before it runs.
				this._currentFile.Filename = saveDialog.Filename;

				// waitDlg
				this.WaitCursor = true;
				SEWaitDialog wait = new SEWaitDialog( Properties.Resources.FileSaving );
				
				SEWaitDialog.SEWaitWorkMethod wwm = delegate()
				{
					Log.WriteInFile( "MainForm::OnSaveAs - about to save archive" );
					this._currentFile.SaveArchive( wait );
					Log.WriteInFile( "MainForm::OnSaveAs - archive saved" );
				};
			
				Log.WriteInFile( "MainForm::OnSaveAs - about to view wait dialog" );
				wait.SEShowModal( this, wwm );
				Log.WriteInFile( "MainForm::OnSaveAs - wait dialog closed" );
				this.WaitCursor = false;

				Log.WriteInFile( "MainForm::OnSaveAs - update title" );
				UpdateTitle();
				Log.WriteInFile( "MainForm::OnSaveAs - update slide ctrl" );
				UpdateSlideCtrl( false );
				Log.WriteInFile( "MainForm::OnSaveAs - update toolbar" );
				UpdateToolbarMenu();
				Log.WriteInFile( "MainForm::OnSaveAs - update prop" );
				UpdateProperties();

				Log.WriteInFile( "MainForm::OnSaveAs - mru" );
				_menuMRU.AddFile( saveDialog.Filename );
			}
			Log.WriteInFile( "MainForm::OnSaveAs - leaving" );
		}

		/// <summary>
		/// Called when the user wants to exit the application.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnExit(object sender, System.EventArgs e)
		{
			Focus();
			Console.WriteLine( "MainFrame.OnExit" );

			// Close on the main window asks the exit confirmation and ends the application.
			Close();
			SEApplication.Exit();
		}

		public override bool DisplayExitConfirmation()
		{
			// Ask if someone wants to save the editing file.
			if( _currentFile.Modified )
			{
				SEMessageBox.TDialogResult choice = SEMessageBox.ShowQuestion( Properties.Resources.ExitConfirmation, Properties.Resources.ExitConfirmation, this );
				// Yes
				if(choice == SEMessageBox.TDialogResult.YES)
				{
					OnSave(null, null);
					// May Be Cancel of the save dialog, let's check the file name
					if( _currentFile.Modified )
					{
						return false;
					}
				}
				// Cancel
				if( choice != SEMessageBox.TDialogResult.CANCEL )
				{
					if( _menuMRU != null )
					{
						_menuMRU.Save();
					}
					return true;
				}
				return false;
			}
			if( _menuMRU != null )
			{
				_menuMRU.Save();
			}
			return true;
		}

		/// <summary>
		/// Called when the user wants to print the current file/document.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnPrint(object sender, System.EventArgs e)
		{
			GalleNia.PrintSupport.PrintDlg prnDlg = new GalleNia.PrintSupport.PrintDlg();
			prnDlg.ShowDialog();
		}

		/// <summary>
		/// Called when the application has to display the help.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnHelp(object sender, System.EventArgs e)
		{
			SEApplication.OpenHelp();
		}

		/// <summary>
		/// Called when the user wants to know more about the application.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnAbout(object sender, System.EventArgs e)
		{
			AboutBoxDlg dlg = new AboutBoxDlg( this );
			dlg.ShowModal();
		}

		/// <summary>
		/// Called when the user wants to access the SEF website.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnWeb(object sender, System.EventArgs e)
		{
			string url = "http://www.vendor.example";
			GeneralTool.OpenURL( url );
		}

		/// <summary>
		/// Called when the user wants to access the SEF website.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnWebBg( object sender, System.EventArgs e )
		{
			string url = "http://www.vendor.example/backgrounds?utm_source=application&utm_medium=background&utm_campaign=se";
			GeneralTool.OpenURL( url );
		}
		/// <summary>
		/// Called when the user wants to access the SEF website.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnBuy( object sender, System.EventArgs e )
		{
			string url = "http://www.vendor.example/buy?utm_source=application&utm_medium=button&utm_campaign=se";
			GeneralTool.OpenURL( url );
		}

		/// <summary>
		/// Called when the user wants to upgrade to PRO version.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnUpgradePro(object sender, System.EventArgs e)
		{
			UpgradeProForm proDlg = new UpgradeProForm( this );
			proDlg.ShowModal();
		}

		/// <summary>
		/// Called when the user wants to undo an action.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnUndo(object sender, System.EventArgs e)
		{
			if( _currentFile != null )
			{
				_currentFile.Undo();
				// Focus returns to the form after an undo so keyboard shortcuts keep working.
				this.Focus();
			}
		}

		/// <summary>
		/// Called when the user wants to redo an action.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnRedo(object sender, System.EventArgs e)
		{
			if( _currentFile != null )
			{
				_currentFile.Redo();
			}
		}

		/// <summary>
		/// Called when the publishing the project as a GIF.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnExportGif(object sender, System.EventArgs e)
		{
			GalleNia.SelraFen.GifExportDlg dlg = new GalleNia.SelraFen.GifExportDlg();
			if( !dlg.ShowModal() )
			{
				return;
			}
			float fps = dlg.FPS;
			Focus();
			GeneralTool.CleanGC();
			// Save state is off while the banner is exported and is switched back on after the
			// player is launched.
			this._currentFile.EnableSaveState( false );
			GalleNia.SelraFen.BannerExporter.ExportGIF( fps );
			// The export leaves its output as tmp_banner.swf in the temporary folder, which is
			// then opened in the standalone player.
			string filename = GeneralTool.GetTmpPath() + Instance().TmpPath + "tmp_banner.swf";
			
			// Kill the process if the player is already started.
			if( _processPlayOne != null )
			{
				if( !_processPlayOne.HasExited )
				{
					_processPlayOne.Kill();
				}
				_processPlayOne.Dispose();
				_processPlayOne = null;
			}
			
			_processPlayOne = new SEProcess();
			_processPlayOne.StartInfo( Application.StartupPath + @"\flashplayer_10_sa.exe", filename );
			_processPlayOne.WorkingDirectory = Application.StartupPath;
			_processPlayOne.OpenFile();
			this._currentFile.EnableSaveState( true );
		}

		/// <summary>
		/// Called when the publishing the project.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnExport(object sender, System.EventArgs e)
		{
			GeneralTool.CleanGC();
			Exportation.ExportWizardBase ewz = new Exportation.ExportWizardBase();
			ewz.ShowDialog();
		}

		/// <summary>
		/// Called when the user wants to export the project as a web banner. The size chosen in
		/// BannerSizeDlg becomes the project's width and height, which the exporter writes into the
		/// SWF and the HTML code.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnExportBanner(object sender, System.EventArgs e)
		{
			GeneralTool.CleanGC();
			GalleNia.SelraFen.BannerSizeDlg sizeDlg = new GalleNia.SelraFen.BannerSizeDlg();
			if( !sizeDlg.ShowModal() )
			{
				return;
			}
			_currentFile.Width = sizeDlg.BannerSize.Width;
			_currentFile.Height = sizeDlg.BannerSize.Height;
			GalleNia.SelraFen.ExportWizard.BannerExportWizard wizard = new GalleNia.SelraFen.ExportWizard.BannerExportWizard( this );
			wizard.ShowModal();
		}

		void OnBatchImport(object sender, System.EventArgs e)
		{
			BatchPictureImportDlg dlg = new BatchPictureImportDlg();
			// The view is refreshed only when the import dialog reports success. The thumbnail
			// pass shows its own wait dialog.
			if( dlg.ShowModal() )
			{
				UpdateSlideCtrl( false );
				UpdateToolbarMenu();
				UpdateProperties();
				UpdateAllThumbnails();
			}
		}

		/// <summary>
		/// Called when importing a PowerPoint document.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnPPImport(object sender, System.EventArgs e)
		{
			// Check if we can import powerpoint documents.
			if( !GalleNia.PowerPoint.PPImport.IsPowerpointAvailable() )
			{
				DisplayError( Properties.Resources.PPNotAvailable );
				return;
			}
			GalleNia.PowerPoint.PPImport ppi = new GalleNia.PowerPoint.PPImport();
			if( !ppi.Available )
			{
				DisplayError( Properties.Resources.PPNotAvailable );
				return;
			}

			DisplayMessage( Properties.Resources.PPTrialProWarning );

			// The import replaces the current project, so a modified one is offered for saving
			// first, as at exit.
			if( !DisplayExitConfirmation() )
			{
				return;
			}

			// File Open.
			SEOpenDialog ofDlg = new SEOpenDialog();
			// The pptx filter is offered only when that format can be imported.
			if( GalleNia.PowerPoint.PPImport.IsPptxAvailable() )
			{
				ofDlg.SetFilter( Properties.Resources.FilterPpsDocumentsEx );
			}
			else
			{
				ofDlg.SetFilter( Properties.Resources.FilterPpsDocuments );
			}
			if( ofDlg.Show() )
			{
				this.WaitCursor = true;
				GeneralTool.CleanGC();
				// The import always fills a fresh document.
				this._currentFile.NewDocument();
				ppi.Import( ofDlg.Filename );
				_slidePanelCtrl.SelectedSlide = 0;

				GeneralTool.CleanGC();
				UpdateTitle();
				UpdateSlideCtrl( true );
				UpdateToolbarMenu();
				UpdateProperties();
				UpdateAllThumbnails();
				this.WaitCursor = false;

				// The undo history is reset, so undo cannot step back into the document that was
				// replaced.
				SEFile.ResetUndoState();
			}
		}

		/// <summary>
		/// Called when exporting the project to a PowerPoint document.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnPPExport(object sender, System.EventArgs e)
		{
			Focus();
			// Check if we can export powerpoint documents.
			if( !GalleNia.PowerPoint.PPImport.IsPowerpointAvailable() )
			{
				DisplayError( Properties.Resources.PPNotAvailable );
				return;
			}
			GalleNia.PowerPoint.PPExport ppe = new GalleNia.PowerPoint.PPExport();
			if( !ppe.Available )
			{
				DisplayError( Properties.Resources.PPNotAvailable );
				return;
			}

			DisplayMessage( Properties.Resources.PPTrialProWarning );

			// File Save.
			SESaveDialog ofDlg = new SESaveDialog();
			ofDlg.SetFilter( Properties.Resources.FilterPpsDocuments );
			if( ofDlg.Show() )
			{
				GeneralTool.CleanGC();
				ppe.Export( ofDlg.Filename );
			}
		}

		/// <summary>
		/// Called when a new slide has been selected.
		/// </summary>
		/// <param name="index">Slide index.</param>
		public void OnSlideSelection( int index )
		{
			UpdateToolbarMenu();
			UpdateProperties();
		}

		private void UpdateProperties()
		{
			int index = _slidePanelCtrl.SelectedSlide;
			_tabMainPage.CurrentSlide					= index;
			_backPropertiesPanel.CurrentSlide			= index;
			_audioPropertiesPanel.CurrentSlide			= index;
			_animPropertiesPanel.CurrentSlide			= index;
			_initialAnimPropertiesPanel.CurrentSlide	= index;
			// The three tabs are removed and added again so that the start-transition tab exists
			// only for slide 0, always before the end-transition and audio tabs.
			_tabCtrl.RemoveTab( _initialAnimPropertiesPanel );
			_tabCtrl.RemoveTab( _animPropertiesPanel );
			_tabCtrl.RemoveTab( _audioPropertiesPanel );
			if( index == 0 )
			{
				_tabCtrl.AddTab( Properties.Resources.TabStartTransition,	_initialAnimPropertiesPanel, Properties.Resources.icon_transition_24 );
				// The re-added start-transition panel is given the end-transition panel's size so
				// both tabs lay out the same.
				_initialAnimPropertiesPanel.Size = _animPropertiesPanel.Size;
			}
			_tabCtrl.AddTab( Properties.Resources.TabEndTransition,		_animPropertiesPanel,		Properties.Resources.icon_transition_24 );
			_tabCtrl.AddTab( Properties.Resources.musicGroupText,		_audioPropertiesPanel,		Properties.Resources.sound24 );
		}

		/// <summary>
		/// Update toolbar and menu appropriately.
		/// </summary>
		private void UpdateToolbarMenu()
		{
			int selectedSlide = _slidePanelCtrl.SelectedSlide;
			// Remove.
			if( selectedSlide == -1 )
			{
				_toolbar.EnableButton( TOOLBAR_DOWN, false );
				_toolbar.EnableButton( TOOLBAR_UP, false );
				_toolbar.EnableButton( TOOLBAR_REMOVE, false );
				_toolbar.EnableButton( TOOLBAR_PLAY, false );
				_toolbar.EnableButton( TOOLBAR_PLAYONE, false );
				_menuPlayAllItem.Enabled = false;
				_menuPlayOneItem.Enabled = false;
				_menuPlayOneFSItem.Enabled = false;
				_menuTalkOverItem.Enabled = false;
				_menuMusicSyncItem.Enabled = false;
				_menuBatchImportItem.Enabled = false;
				_menuPrintItem.Enabled = false;
			}
			else
			{
				// Up is disabled on the first slide and Down on the last, matching the early
				// returns in OnSlideUp and OnSlideDown.
				if( selectedSlide == 0 )
				{
					_toolbar.EnableButton( TOOLBAR_UP, false );
				}
				else
				{
					_toolbar.EnableButton( TOOLBAR_UP, true );
				}
				if( selectedSlide == getCurrentDoc().Slides.Count - 1 )
				{
					_toolbar.EnableButton( TOOLBAR_DOWN, false );
				}
				else
				{
					_toolbar.EnableButton( TOOLBAR_DOWN, true );
				}
				if( getCurrentDoc().Slides.Count == 0 )
				{
					_toolbar.EnableButton( TOOLBAR_REMOVE, false );
				}
				else
				{
					_toolbar.EnableButton( TOOLBAR_REMOVE, true );
				}
				_toolbar.EnableButton( TOOLBAR_PLAYONE, true );
				_toolbar.EnableButton( TOOLBAR_PLAY, true );
				_menuPlayAllItem.Enabled = true;
				_menuTalkOverItem.Enabled = true;
				_menuMusicSyncItem.Enabled = true;
				_menuPlayOneItem.Enabled = true;
				_menuPlayOneFSItem.Enabled = true;
				_menuBatchImportItem.Enabled = true;
				_menuPrintItem.Enabled = true;
			}

			// The printer check runs last and overrides the per-selection value set above.
			if( GalleNia.PrintSupport.PrintDlg.IsPrinterAvailable() )
			{
				_menuPrintItem.Enabled = true;
			}
			else
			{
				_menuPrintItem.Enabled = false;
			}
		}

		/// <summary>
		/// Update title of the application appropriately.
		/// </summary>
		public void UpdateTitle()
		{
			if( Utils.SESerial.isPro() )
			{
				string prop = Properties.Resources.AppTitle;
				// Every "-" in the title resource gets the professional marker.
				prop = prop.Replace( "-", "Professional -" );
				this.Text = prop + _currentFile.Filename;
			}
			else
			{
				this.Text = Properties.Resources.AppTitle + _currentFile.Filename;
			}
			if( _currentFile.Modified )
			{
				// A trailing asterisk marks unsaved changes.
				this.Text += "*";
			}
		}
		private void UpdateSlideCtrl( bool reinitScrollValue )
		{
			int prevSelectedSlide = _slidePanelCtrl.SelectedSlide;

			// The scroll position is stored before the list is cleared. On the non-reinit path it
			// is restored, so a rebuild after an edit does not jump the list.
			_slidePanelCtrl.StoreScrollValue();
			_slidePanelCtrl.RemoveAllSlides();
			for( int i = 0; i < getCurrentDoc().Slides.Count; i++ )
			{
				_slidePanelCtrl.AddSlide( getCurrentDoc().Slides[i], i );
			}
			if( reinitScrollValue )
			{
				_slidePanelCtrl.ReInitScrollValue();
			}
			else
			{
				_slidePanelCtrl.RestoreScrollValue();
			}

			// If slide before doesn't exist anymore then slide to document end.
			if( prevSelectedSlide >= getCurrentDoc().Slides.Count )
			{
				if( getCurrentDoc().Slides.Count > 0 )
				{
					prevSelectedSlide = getCurrentDoc().Slides.Count - 1;
				}
				else
				{
					prevSelectedSlide = -1;
				}
			}

			// This sets the selection on the slide list and three panels but not on the main tab
			// or the start-transition panel. Callers follow with UpdateProperties for those.
			_slidePanelCtrl.SelectedSlide = prevSelectedSlide;
			_backPropertiesPanel.CurrentSlide = prevSelectedSlide;
			_audioPropertiesPanel.CurrentSlide = prevSelectedSlide;
			_animPropertiesPanel.CurrentSlide = prevSelectedSlide;
			
			// The main tab's ratio is re-read on every rebuild because opening, merging or undoing
			// can change the document ratio.
			_tabMainPage.Ratio = getCurrentDoc().Ratio;
		}

		void OnPlayCurrentSlide(object sender, EventArgs e)
		{
			OnPlayCurrentSlide( false, true );
		}

		void OnPlayCurrentSlideFS( object sender, EventArgs e )
		{
			OnPlayCurrentSlide( true, false );
		}

		void OnPlayCurrentSlide( bool fs, bool onlyOne )
		{
			Focus();
			GeneralTool.CleanGC();
			// This literal folder must stay in step with TMP_FILE_PATH, which is the folder
			// created on the next line.
			string filename = GeneralTool.GetTmpPath() + "/tmp/" + TMP_FILE_NAME;
			System.IO.Directory.CreateDirectory( GeneralTool.GetTmpPath() + TMP_FILE_PATH );
			// onlyOne saves just the selected slide. Otherwise the preview is saved starting from
			// the selected slide.
			if( onlyOne )
			{
				_currentFile.SaveTmpOne( filename, _slidePanelCtrl.SelectedSlide );
			}
			else
			{
				_currentFile.SaveTmpPreview( filename, _slidePanelCtrl.SelectedSlide );
			}
			ProcessStartInfo pInfo = new ProcessStartInfo(Application.StartupPath + "\\se.exe", filename + " -w");
			pInfo.WorkingDirectory = Application.StartupPath;	
			
			// Kill the process if the player is already started.
			if( _processPlayOne != null )
			{
				// Only one preview player is kept. A running one is killed and disposed before the
				// next starts, and the banner export shares the same field.
				if( !_processPlayOne.HasExited )
				{
					_processPlayOne.Kill();
				}
				_processPlayOne.Dispose();
				_processPlayOne = null;
			}
			
			_processPlayOne = new SEProcess();
			if( fs )
			{
				// HardwareFullscreen = 1 takes precedence and passes no flag. SecondScreen = 1
				// passes -2, and anything else passes -1. The windowed preview always uses -w.
				int hardwareFS = Registry.GetInt( "HardwareFullscreen", 0 );
				int secondScreen = Registry.GetInt( "SecondScreen", 0 );
				if( hardwareFS == 1 )
				{
					_processPlayOne.StartInfo(Application.StartupPath + "\\se.exe", filename);	
				}
				else if( secondScreen == 1 )
				{
					_processPlayOne.StartInfo(Application.StartupPath + "\\se.exe", filename + " -2");	
				}
				else
				{
					_processPlayOne.StartInfo(Application.StartupPath + "\\se.exe", filename + " -1");
				}
			}
			else
			{
				_processPlayOne.StartInfo(Application.StartupPath + "\\se.exe", filename + " -w");	
			}
			_processPlayOne.WorkingDirectory = Application.StartupPath;		
			_processPlayOne.Start();			
		}

		void OnPlay(object sender, System.EventArgs e)
		{
			Focus();
			GeneralTool.CleanGC();
			string filename = GeneralTool.GetTmpPath() + "/tmp/" + TMP_FILE_NAME;
			System.IO.Directory.CreateDirectory( GeneralTool.GetTmpPath() + TMP_FILE_PATH );
			// The player starts only if the temporary save succeeded.
			if( _currentFile.SaveTmp( filename ) )
			{
				ProcessStartInfo pInfo = null;
				int hardwareFS = Registry.GetInt( "HardwareFullscreen", 0 );
				int secondScreen = Registry.GetInt( "SecondScreen", 0 );
				if( hardwareFS == 1 )
				{
					pInfo = new ProcessStartInfo(Application.StartupPath + "\\se.exe", filename);
				}
				else if( secondScreen == 1 )
				{
					pInfo = new ProcessStartInfo(Application.StartupPath + "\\se.exe", filename + " -2");
				}
				else
				{
					pInfo = new ProcessStartInfo(Application.StartupPath + "\\se.exe", filename + " -1");
				}
				pInfo.WorkingDirectory = Application.StartupPath;		
				// The full show is not stored in _processPlayOne, so later previews do not stop
				// it.
				Process.Start(pInfo);
			}
		}

		void OnRecordTalkOver(object sender, EventArgs e)
		{
			TalkOverDlg dlg = new TalkOverDlg();
			dlg.ShowDialog();
			// The whole view is refreshed whatever the dialog's result, since recording can change
			// the slides.
			UpdateTitle();
			UpdateSlideCtrl( false );
			UpdateToolbarMenu();
			UpdateProperties();
		}

		void OnRecordMusicSync(object sender, EventArgs e)
		{
			MusicSyncDlg dlg = new MusicSyncDlg();
			dlg.ShowDialog();
			UpdateTitle();
			UpdateSlideCtrl( false );
			UpdateToolbarMenu();
			UpdateProperties();
		}

		/// <summary>
		/// Called when the user adds a slide.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnAddSlide(object sender, System.EventArgs e)
		{
			Focus();
			AddSlideForm dlg = new AddSlideForm( this );

			DialogResult result = dlg.ShowDialog();
			if( result == DialogResult.OK )
			{
				int prevSelectedSlide = _slidePanelCtrl.SelectedSlide;
				UpdateSlideCtrl( false );
				// The first slide added to an empty document becomes slide 0.
				if( _slidePanelCtrl.GetSlideNumber() == 1 )
				{
					_slidePanelCtrl.SelectedSlide = 0;
				}
				else
				{
					int slideNb = _slidePanelCtrl.GetSlideNumber();
					// Otherwise the slide after the previous selection is selected, clamped to the
					// last one. With the previous selection at 2 and 3 slides, index 3 is out of
					// range and becomes 2. A previous selection of -1 gives 0.
					int newIndex = prevSelectedSlide + 1;
					if( newIndex >= slideNb )
					{
						if( slideNb > 0 )
						{
							newIndex = slideNb - 1;
						}
						else
						{
							newIndex = 0;
						}
					}
					_slidePanelCtrl.SelectedSlide = newIndex;
				}
				UpdateProperties();
				UpdateToolbarMenu();
			}
		}

		/// <summary>
		/// Called when the user duplicates a slide.
		/// </summary>
		public void OnSlideDuplicate()
		{
			int selectedSlide = _slidePanelCtrl.SelectedSlide;
			if( getCurrentDoc().Slides.Count > 0 )
			{
				SEFile.SaveUndoState();
				SEFile.FreezeUndoState();
				if( getCurrentDoc().DuplicateSlide( selectedSlide ) )
				{
					// The thumbnail under the slide at selectedSlide + 1 is cloned and stored
					// under the selected slide's name, so the two cache entries do not share one
					// Bitmap.
					ThumbnailManager.Refresh( getCurrentDoc().Slides[selectedSlide].Name, ThumbnailManager.GetThumbnail( getCurrentDoc().Slides[selectedSlide + 1].Name ).Clone() as Bitmap );
					// The selection moves to the copy before UpdateSlideCtrl, which keeps whatever
					// selection it finds while it is still in range.
					_slidePanelCtrl.SelectedSlide = selectedSlide + 1;
					UpdateSlideCtrl( false );
					UpdateToolbarMenu();
					UpdateProperties();
					SEFile.UnfreezeUndoState();
				}
			}
		}

		public void OnSlideDelete()
		{
			Focus();
			OnRemoveSlide( null, null );
		}

		/// <summary>
		/// Called when the user wants to delete a slide.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void OnRemoveSlide(object sender, System.EventArgs e)
		{
			Focus();
			int selectedSlide = _slidePanelCtrl.SelectedSlide;
			if( getCurrentDoc().Slides.Count > 0 )
			{
				// One undo state is saved and then frozen, so the thumbnail, transition and slide
				// changes below undo as a single step until UnfreezeUndoState.
				SEFile.SaveUndoState();
				SEFile.FreezeUndoState();

				// Delete Thumbnail
				ThumbnailManager.Remove( getCurrentDoc().Slides[selectedSlide].Name );
				// If the slide is removed in the middle of the list, the end is eventually deleted
				if( selectedSlide > 0 && selectedSlide < getCurrentDoc().Slides.Count - 1 )
				{
					// previous transition id.
					int prevTransitionId	= getCurrentDoc().Slides[selectedSlide + 1].StartTransitionID;
					// last transition.
					int lastTransitionId	= getCurrentDoc().Slides[selectedSlide - 1].EndTransitionID;

					// Last transition will be replaced by prev. transition.
					getCurrentDoc().getTransition( prevTransitionId ).Duration		= Transitions.BaseTransition.GetDuration( getCurrentDoc().getTransition( lastTransitionId ).TypeID , true );
					getCurrentDoc().getTransition( prevTransitionId ).TypeID		= getCurrentDoc().getTransition( lastTransitionId ).TypeID;
					getCurrentDoc().getTransition( prevTransitionId ).Parameters	= getCurrentDoc().getTransition( lastTransitionId ).Parameters;
					getCurrentDoc().getTransition( prevTransitionId ).Version	= getCurrentDoc().getTransition( lastTransitionId ).Version;
				}
				getCurrentDoc().RemoveSlide( selectedSlide );
				_tabMainPage.CleanResources();
				UpdateSlideCtrl( false );
				UpdateToolbarMenu();
				UpdateProperties();
				SEFile.UnfreezeUndoState();
			}
		}

		/// <summary>
		/// Called when the user wants to product's settings .
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		void OnSettings(object sender, System.EventArgs e)
		{
			GeneralTool.CleanGC();

			SettingsForm settingsForm = new SettingsForm( this );
			settingsForm.LoopSlideShow			= _currentFile.Loop;
			settingsForm.WaitSpaceStart			= _currentFile.WaitSpaceAtStart;
			settingsForm.Ratio					= _currentFile.Ratio;
			settingsForm.BannerWidth			= _currentFile.Width;
			settingsForm.BannerHeight			= _currentFile.Height;
			settingsForm.BannerFPS				= _currentFile.FPS;
			settingsForm.BannerClickUrl			= _currentFile.ClickUrl;
			settingsForm.BannerTarget			= _currentFile.ClickTarget;
			settingsForm.BackgroundColor		= _currentFile.BackgroundColor;
			if( settingsForm.ShowModal() )
			{
				_currentFile.Loop		= settingsForm.LoopSlideShow;
				_currentFile.WaitSpaceAtStart	= settingsForm.WaitSpaceStart;
				
				// The old ratio is compared before it is overwritten by the form's value.
				bool ratioChanged = false;
				if( _currentFile.Ratio != settingsForm.Ratio )
				{
					ratioChanged = true;
				}
				_currentFile.Ratio		= settingsForm.Ratio;
				_currentFile.FPS		= settingsForm.BannerFPS;
				_currentFile.Width		= settingsForm.BannerWidth;
				_currentFile.Height		= settingsForm.BannerHeight;
				_currentFile.ClickUrl	= settingsForm.BannerClickUrl;
				_currentFile.ClickTarget= settingsForm.BannerTarget;
				_currentFile.BackgroundColor = settingsForm.BackgroundColor;
				_tabMainPage.Ratio				= _currentFile.Ratio;

				// Thumbnails are forced to re-render only when the ratio changed. The new ratio is
				// already on the main tab, which the renders come from.
				if( ratioChanged )
				{
					SEWaitDialog waitDlg = new SEWaitDialog( Properties.Resources.RefreshingThumbnails );
					SEWaitDialog.SEWaitWorkMethod wwm = delegate()
					{
						UpdateAllThumbnails( waitDlg, 0, 100, true );
					};
					waitDlg.SEShowModal( this, wwm );
				}
			}
		}

		public int GetSelectedSlide()
		{
			return _slidePanelCtrl.SelectedSlide;
		}

		public void SetSelectedSlide( int index )
		{
			_slidePanelCtrl.SelectedSlide = index;
			// Goes through OnSlideSelection so the toolbar and panels follow the new index.
			this.OnSlideSelection( index );
		}

		public void setBackColor( Color c, string img, int w, int h, int mode )
		{
			this._tabMainPage.setBackColor( c, img, w, h, mode, null, 0, 0, 0 );
		}
		public void setBackColor( Color c, string img, int w, int h, int mode , string fgimg , int fgw , int fgh , int fgmode )
		{
			this._tabMainPage.setBackColor( c, img, w, h, mode, fgimg, fgw, fgh, fgmode );
		}
		public void setBackColor( Color c, Image img, string fgimg, int fgw, int fgh, int fgmode )
		{
			this._tabMainPage.setBackColor( c, img, fgimg, fgw, fgh, fgmode );
		}
		public void setBackColor( Color c, Image img, int bmode, string fgimg, int fgw, int fgh, int fgmode )
		{
			this._tabMainPage.setBackColor( c, img, bmode, fgimg, fgw, fgh, fgmode );
		}
		public void setBackColor( Color c )
		{
			// Calls the full overload with no images and all sizes and modes at 0.
			this.setBackColor( c, null, 0, 0, 0, null, 0, 0, 0 );
		}

		/// <summary>
		/// Called when the user wants to set options/preferences.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		public void OnOptions(object sender, System.EventArgs e)
		{
			OptionsForm optiForm = new OptionsForm( this );
			optiForm.ShowModal();
		}

		/// <summary>
		/// Called when the user wants to manage the font list.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void OnFonts(object sender, System.EventArgs e)
		{
			this.WaitCursor = true;
			FontCreator.FontCreatorForm frm = new FontCreator.FontCreatorForm();
			this.WaitCursor = false;
			frm.ShowModal();
			// Fonts are reloaded after the font form closes, and the panels re-read the slide so
			// they see the new list.
			SEText2DObject.RefreshFonts();
			UpdateProperties();
		}

		/// <summary>
		/// Create a bitmap of the main background used for rendering.
		/// </summary>
		/// <returns>Background.</returns>
		public Bitmap GetBackground()
		{
			return _tabMainPage.GetBackground();
		}

		public Bitmap GetPreview()
		{
			return _tabMainPage.GetPreview();
		}

		/// <summary>
		/// Allow to update undo and redo state.
		/// </summary>
		public void UpdateUndoRedo()
		{
			_menuEditRedo.Enabled = _currentFile.canRedo();
			_menuEditUndo.Enabled = _currentFile.canUndo();
		}

		private void CreateMenu()
		{
			_menuMRU = new SEMruMenu();
			_menuMRU.Clicked += delegate ( object sender, EventArgs e )
			{
				OnMruFile( _menuMRU.GetLastClickedIndex(), _menuMRU.GetLastClicked());
			};

			//	Tools sub menu.
			_menuTools = new SEMenuItem( Properties.Resources.MenuTools );
			_menuOptions = new SEMenuItem( Properties.Resources.MenuOptions );
			_menuOptions.Clicked += new EventHandler(OnOptions);
			_menuFonts = new SEMenuItem( Properties.Resources.MenuFonts );
			_menuFonts.Clicked += new EventHandler(OnFonts);
			_menuShuffleTransitions = new SEMenuItem( Properties.Resources.MenuShuffleTransitions );
			_menuShuffleTransitions.Clicked += new EventHandler(OnShuffleTransitions);

			//	Help menu.
			_menuHelpMenu = new SEMenuItem( Properties.Resources.MenuHelpMenu );
			_menuHelpItem = new SEMenuItem( Properties.Resources.MenuHelpItem );
			_menuHelpItem.SetImage( Properties.Resources.help16 );
			_menuHelpItem.SetFunctionKeyShortcut( "1" );
			_menuHelpItem.Clicked += new EventHandler(OnHelp);
			_menuAboutItem = new SEMenuItem( Properties.Resources.MenuAboutItem );
			_menuAboutItem.Clicked += new EventHandler(OnAbout);
			_menuWebItem = new SEMenuItem( Properties.Resources.MenuWebItemFull );
			_menuWebItem.Clicked += new EventHandler(OnWeb);
			_menuWebBgItem = new SEMenuItem( Properties.Resources.MenuWebItemBgFull );
			_menuWebBgItem.Clicked += new EventHandler( OnWebBg );
			_menuBuyItem = new SEMenuItem( Properties.Resources.MenuWebItemDemo );
			_menuBuyItem.SetImage( Properties.Resources.password16 );
			_menuBuyItem.Clicked += new EventHandler( OnBuy );
			_menuUpgradeProItem = new SEMenuItem( Properties.Resources.MenuUpgradePro );
			_menuUpgradeProItem.SetImage( Properties.Resources.pro );
			_menuUpgradeProItem.Clicked += new EventHandler( OnUpgradePro );

			//	File sub menu.
			_menuFileMenu = new SEMenuItem( Properties.Resources.MenuFile );
			_menuNewItem = new SEMenuItem( Properties.Resources.MenuFileNew );
			_menuNewItem.SetImage( Properties.Resources.menuNewItem );
			_menuNewItem.SetLetterShortcut( "N" );
			_menuNewItem.Clicked += new EventHandler(OnNew);
			_menuOpenItem = new SEMenuItem( Properties.Resources.MenuFileOpen );
			_menuOpenItem.SetImage( Properties.Resources.menuOpenItem );
			_menuOpenItem.SetLetterShortcut( "O" );
			_menuOpenItem.Clicked += new EventHandler(OnOpen);
			_menuMergeItem = new SEMenuItem( Properties.Resources.MenuFileMerge );
			_menuMergeItem.Clicked += new EventHandler( OnMerge );
			_menuSaveItem = new SEMenuItem( Properties.Resources.MenuFileSave );
			_menuSaveItem.SetImage( Properties.Resources.menuSaveItem );
			_menuSaveItem.SetLetterShortcut( "S" );
			_menuSaveItem.Clicked += new EventHandler(OnSave);
			_menuSaveAsItem = new SEMenuItem( Properties.Resources.MenuFileSaveAs );
			_menuSaveAsItem.Clicked += new EventHandler(OnSaveAs);
			_menuPrintItem = new SEMenuItem( Properties.Resources.PrintMenu );
			_menuPrintItem.Clicked += new EventHandler(OnPrint);
			_menuPrintItem.SetImage( Properties.Resources.printer16 );
			_menuExitItem = new SEMenuItem( Properties.Resources.MenuFileExit );
			_menuExitItem.SetImage( Properties.Resources.exit );
			_menuExitItem.Clicked += new EventHandler(OnExit);

			_menuExportItem = new SEMenuItem( Properties.Resources.MenuItemFileExport );
			_menuExportItem.SetImage( Properties.Resources.export );
			_menuExportItem.Clicked += new EventHandler(OnExport);
			_menuExportBannerItem = new SEMenuItem( Properties.Resources.MenuItemFileExportBanner );
			_menuExportBannerItem.Clicked += new EventHandler(OnExportBanner);
			_menuExportGifItem = new SEMenuItem( Properties.Resources.MenuItemFileExportGif );
			_menuExportGifItem.Clicked += new EventHandler(OnExportGif);
				
			_menuPPExportItem = new SEMenuItem( Properties.Resources.MenuFilePPExport );
			_menuPPExportItem.Clicked += new EventHandler(OnPPExport);
			_menuPPImportItem = new SEMenuItem( Properties.Resources.MenuFilePPImport );
			_menuPPImportItem.Clicked += new EventHandler(OnPPImport);

			_menuBatchImportItem = new SEMenuItem( Properties.Resources.BatchPictures_Menu );
			_menuBatchImportItem.Clicked += new EventHandler( OnBatchImport );

			// The pro and standard File menus differ only in the Merge item. MRU entries go
			// between the last separator and Exit.
			if(Utils.SESerial.isPro())
			{
				_menuFileMenu.AddItem( _menuNewItem );
				_menuFileMenu.AddItem( _menuOpenItem );
				_menuFileMenu.AddItem( _menuMergeItem );
				_menuFileMenu.AddSeparator();
				_menuFileMenu.AddItem( _menuSaveItem );
				_menuFileMenu.AddItem( _menuSaveAsItem );
				_menuFileMenu.AddSeparator();
				_menuFileMenu.AddItem( _menuPrintItem );
				_menuFileMenu.AddSeparator();
				_menuFileMenu.AddItem( _menuExportItem );
				_menuFileMenu.AddItem( _menuExportBannerItem );
				_menuFileMenu.AddItem( _menuExportGifItem );
				_menuFileMenu.AddSeparator();
				_menuFileMenu.AddItem( _menuBatchImportItem );
				_menuFileMenu.AddSeparator();
				_menuFileMenu.AddItem( _menuPPImportItem );
				_menuFileMenu.AddItem( _menuPPExportItem );
				_menuFileMenu.AddSeparator();
				SEMenuItem[] mruItems = _menuMRU.GetMenuItems();
				for( int i = 0; i < mruItems.Length; i++ )
				{
					_menuFileMenu.AddItem( mruItems[i] );
				}
				_menuFileMenu.AddItem( _menuExitItem );
			}
			else
			{
				_menuFileMenu.AddItem( _menuNewItem );
				_menuFileMenu.AddItem( _menuOpenItem );
				_menuFileMenu.AddSeparator();
				_menuFileMenu.AddItem( _menuSaveItem );
				_menuFileMenu.AddItem( _menuSaveAsItem );
				_menuFileMenu.AddSeparator();
				_menuFileMenu.AddItem( _menuPrintItem );
				_menuFileMenu.AddSeparator();
				_menuFileMenu.AddItem( _menuExportItem );
				_menuFileMenu.AddItem( _menuExportBannerItem );
				_menuFileMenu.AddItem( _menuExportGifItem );
				_menuFileMenu.AddSeparator();
				_menuFileMenu.AddItem( _menuBatchImportItem );
				_menuFileMenu.AddSeparator();
				_menuFileMenu.AddItem( _menuPPImportItem );
				_menuFileMenu.AddItem( _menuPPExportItem );
				_menuFileMenu.AddSeparator();
				SEMenuItem[] mruItems = _menuMRU.GetMenuItems();
				for( int i = 0; i < mruItems.Length; i++ )
				{
					_menuFileMenu.AddItem( mruItems[i] );
				}
				_menuFileMenu.AddItem( _menuExitItem );
			}

			//	Edit menu.
			_menuEditEdit = new SEMenuItem(Properties.Resources.MenuEditEdit);
			_menuEditRedo = new SEMenuItem(Properties.Resources.MenuEditRedo);
			_menuEditRedo.SetLetterShortcut("Y");
			_menuEditRedo.SetImage( Properties.Resources.redo );
			_menuEditRedo.Clicked += new EventHandler(OnRedo);
			_menuEditUndo = new SEMenuItem(Properties.Resources.MenuEditUndo);
			_menuEditUndo.SetLetterShortcut("Z");
			_menuEditUndo.SetImage( Properties.Resources.undo );
			_menuEditUndo.Clicked += new EventHandler(OnUndo);
			_menuEditEdit.AddItem(_menuEditUndo);
			_menuEditEdit.AddItem(_menuEditRedo);

			//	Project sub menu.
			_menuProjectMenu = new SEMenuItem(Properties.Resources.MenuProject);
			_menuPlayOneItem = new SEMenuItem(Properties.Resources.ToolbarPlayOneText);
			_menuPlayOneItem.SetFunctionKeyShortcut("5");
			_menuPlayOneItem.Clicked += new EventHandler(OnPlayCurrentSlide);
			_menuPlayOneItem.SetImage( Properties.Resources.player_one16 );
			_menuPlayOneFSItem = new SEMenuItem(Properties.Resources.ToolbarPlayOneTextFS);
			_menuPlayOneFSItem.SetFunctionKeyShortcut("4");
			_menuPlayOneFSItem.Clicked += new EventHandler(OnPlayCurrentSlideFS);
			_menuPlayOneFSItem.SetImage( Properties.Resources.player_one16 );
			_menuTalkOverItem = new SEMenuItem( Properties.Resources.Menu_TalkOverMode );
			_menuTalkOverItem.Clicked += new EventHandler(OnRecordTalkOver);
			_menuMusicSyncItem = new SEMenuItem( Properties.Resources.Menu_MusicSyncMode );
			_menuMusicSyncItem.Clicked += new EventHandler(OnRecordMusicSync);
			_menuPlayAllItem = new SEMenuItem(Properties.Resources.MenuItemPlayAll);
			_menuPlayAllItem.SetFunctionKeyShortcut("6");
			_menuPlayAllItem.Clicked += new EventHandler(OnPlay);
			_menuPlayAllItem.SetImage( Properties.Resources.player_play16 );
			_menuSettingsItem = new SEMenuItem(Properties.Resources.MenuProjectSettings);
			_menuSettingsItem.SetFunctionKeyShortcut("10");
			_menuSettingsItem.Clicked += new EventHandler(OnSettings);
			_menuProjectMenu.AddItem(_menuPlayOneItem);
			_menuProjectMenu.AddItem(_menuPlayOneFSItem);
			_menuProjectMenu.AddItem(_menuPlayAllItem);
			_menuProjectMenu.AddSeparator();
			if( Utils.SESerial.isPro() )
			{
				_menuProjectMenu.AddItem( _menuTalkOverItem );
				_menuProjectMenu.AddItem( _menuMusicSyncItem );
				_menuProjectMenu.AddSeparator();
			}
			_menuProjectMenu.AddItem(_menuSettingsItem);
			_menuTools.AddItem(_menuShuffleTransitions);
			_menuTools.AddSeparator();
			if( Utils.SESerial.isPro() )
			{
				_menuTools.AddItem(_menuFonts);
			}
			_menuTools.AddItem(_menuOptions);
			if( Utils.SESerial.isPro() )
			{
				_menuHelpMenu.AddItem(_menuHelpItem);
				_menuHelpMenu.AddItem(_menuBuyItem);
				_menuHelpMenu.AddItem(_menuWebBgItem);
				_menuHelpMenu.AddItem(_menuWebItem);
				_menuHelpMenu.AddSeparator();
				_menuHelpMenu.AddItem(_menuAboutItem);
			}
			else
			{
				_menuHelpMenu.AddItem(_menuHelpItem);
				_menuHelpMenu.AddItem(_menuBuyItem);
				_menuHelpMenu.AddItem(_menuWebBgItem);
				_menuHelpMenu.AddItem(_menuWebItem);
				// The standard Help menu adds an empty item where the pro menu adds a separator.
				_menuHelpMenu.AddItem(new SEMenuItem());
				_menuHelpMenu.AddItem(_menuAboutItem);
			}

			// Add all menus into main menu.
			AddMenuItem(_menuFileMenu);
			AddMenuItem(_menuEditEdit);
			AddMenuItem(_menuProjectMenu);
			AddMenuItem(_menuTools);
			AddMenuItem(_menuHelpMenu);
		}


		/// <summary>
		/// Creates the toolbar
		/// </summary>
		private void CreateToolbar()
		{
			_toolbar = new SEToolbar();
			_toolbar.AddListener(this);
			// These IDs must match the cases in OnToolbarClick and the names passed to
			// EnableButton.
			_toolbar.AddButton(TOOLBAR_NEW,				Properties.Resources.ToolbarNewText,		Properties.Resources.ToolbarNewTooltip, Properties.Resources.tb_new );
			_toolbar.AddButton(TOOLBAR_OPEN,			Properties.Resources.ToolbarOpenText,		Properties.Resources.ToolbarOpenTooltip, Properties.Resources.tb_open );
			_toolbar.AddButton(TOOLBAR_SAVE,			Properties.Resources.ToolbarSaveText,		Properties.Resources.ToolbarSaveTooltip, Properties.Resources.tb_save );
			_toolbar.AddSeparator();
			_toolbar.AddButton(TOOLBAR_ADD,				Properties.Resources.ToolbarAddSlideText,		Properties.Resources.ToolbarAddSlideTooltip, Properties.Resources.tb_add );
			_toolbar.AddButton(TOOLBAR_REMOVE,			Properties.Resources.ToolbarRemoveSlideText,	Properties.Resources.ToolbarRemoveSlideTooltip, Properties.Resources.tb_remove );
			_toolbar.AddButton(TOOLBAR_UP,				Properties.Resources.ToolbarUpSlideText,		Properties.Resources.ToolbarUpSlideTooltip, Properties.Resources.tb_up );
			_toolbar.AddButton(TOOLBAR_DOWN,			Properties.Resources.ToolbarDownSlideText,		Properties.Resources.ToolbarDownSlideTooltip, Properties.Resources.tb_down );
			_toolbar.AddSeparator();
			_toolbar.AddButton(TOOLBAR_PLAYONE,			Properties.Resources.ToolbarPlayOneText,Properties.Resources.ToolbarPlayOneTooltip, Properties.Resources.tb_preview );
			_toolbar.AddButton(TOOLBAR_PLAY,			Properties.Resources.ToolbarPlayText,		Properties.Resources.ToolbarPlayTooltip, Properties.Resources.tb_play );
			_toolbar.AddSeparator();
			_toolbar.AddButton(TOOLBAR_HELP,			Properties.Resources.ToolbarHelpText,		Properties.Resources.ToolbarHelpTooltip, Properties.Resources.tb_help );
			_toolbar.AddSeparator();
			_toolbar.AddLargeButton( TOOLBAR_BUY,	Properties.Resources.ToolbarBuyText,		Properties.Resources.ToolbarBuyTooltip, Properties.Resources.tb_buy );

			_toolbar.Location					= new Point(0, 50);
			Toolbar								= _toolbar;
		}

		/// <summary>
		/// Invoked when the user clicked in a toolbar element.
		/// </summary>
		/// <param name="id">Identifier clicked</param>
		public void OnToolbarClick(string id)
		{
			// Unknown IDs are ignored.
			switch (id)
			{
				case TOOLBAR_NEW:			OnNew(this, null); break;
				case TOOLBAR_OPEN:			OnOpen(this, null); break;
				case TOOLBAR_SAVE:			OnSave(this, null); break;
				case TOOLBAR_ADD:			OnAddSlide(this, null); break;
				case TOOLBAR_REMOVE:		OnRemoveSlide(this, null); break;
				case TOOLBAR_UP:			OnSlideUp(this, null); break;
				case TOOLBAR_DOWN:			OnSlideDown(this, null); break;
				case TOOLBAR_PLAYONE:		OnPlayCurrentSlide(this, null); break;
				case TOOLBAR_PLAY:			OnPlay(this, null); break;
				case TOOLBAR_HELP:			OnHelp(this, null); break;
				case TOOLBAR_BUY:			OnBuy(this, null); break;
			}
		}

		/// <summary>
		/// Called when the user wants to merge two projects.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void OnMerge(object sender, System.EventArgs e)
		{
			SEOpenDialog ofDlg = new SEOpenDialog();
			ofDlg.SetFilter( Properties.Resources.FilterSefDocuments );
			if( ofDlg.Show() )
			{
				SEWaitDialog waitDlg = new SEWaitDialog( Properties.Resources.MergingPresentations );
				SEWaitDialog.SEWaitWorkMethod wwm = delegate()
				{
					this.WaitCursor = true;

					// The other project is merged at the current selection. Merge reports progress
					// up to 50 and the thumbnail pass fills 50 to 100.
					getCurrentDoc().Merge( ofDlg.Filename, _slidePanelCtrl.SelectedSlide, waitDlg );
					UpdateSlideCtrl( false );
					UpdateToolbarMenu();
					UpdateAllThumbnails( waitDlg, 50, 100, false );
					// Save state is off while the panels are reloaded, so loading them is not
					// recorded as an edit.
					this.getCurrentDoc().EnableSaveState( false );
					UpdateProperties();
					this.getCurrentDoc().EnableSaveState( true );
				};
				waitDlg.SEShowModal( this, wwm );
				getCurrentDoc().DisplayOpenStatus();
				this.WaitCursor = false;
			}
		}

		public static void TestCaca()
		{
			SEWaitDialog waitDlg = new SEWaitDialog( Properties.Resources.SEFLoading );
		}
	}
}
