/*
 * Runs one export of the current slideshow document on a background thread and reports its
 * progress in a wizard page. The constructor builds the controls and starts the export at once.
 * Depending on the wizard's export type, the export renders a movie, builds an installer with the
 * ISCC compiler, builds a screensaver installer, or packs everything into a self-contained
 * executable. The worker thread writes progress into shared fields, and a 500 ms UI timer copies
 * them into the progress bar and result label. Navigation stays disabled until a worker sets the
 * success flag.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GalleNia.Properties;
using System.Diagnostics;
using GalleNia.Tools;
using GalleNia.DataHandling;
using System.IO;
using GalleNia.DataHandling.Objects;
using GalleNia.Exportation;

namespace GalleNia.Exportation
{
	/// <summary>
	/// Wizard page that runs the export chosen by its parent wizard and shows its progress, its
	/// result and a button to test the output.
	/// </summary>
	public class ExportRunCtrl : UserControl
	{
		
		/// <summary>
		/// Status text written by the worker thread and copied into the result label on each timer
		/// tick.
		/// </summary>
		private string _progressText = "";

		

#region Member Attribute

		
		/// <summary>
		/// Owning wizard; it supplies the export type, output file name and movie settings, and it
		/// receives the navigation on/off state.
		/// </summary>
		private ExportWizardBase _parent;

		
		/// <summary>
		/// Set by StopExport from the UI. Only the movie path reads it, through CheckForStopExport
		/// and through the reference handed to CreateMovieSound.Create.
		/// </summary>
		private bool _bStopExport;

		
		/// <summary>
		/// Polls the worker's shared fields from the UI thread; created in ExportRunCtrl_Load.
		/// </summary>
		private Timer _timer;


		
		/// <summary>
		/// Percentage from 0 to 100 written by the worker; it is assigned straight to the progress
		/// bar's Value.
		/// </summary>
		private int _progress;

		
		/// <summary>
		/// Set to true only when an export completes. Early returns on stop or on a failure leave
		/// it false.
		/// </summary>
		private bool _displaySuccess;


		
		/// <summary>
		/// Window handle of the preview box, passed to the player process so that it can draw there
		/// during a movie export.
		/// </summary>
		private IntPtr _handle;

		
		private System.ComponentModel.IContainer components;

		
		private System.Windows.Forms.Label _exportProgressLabel;

		
		private System.Windows.Forms.ProgressBar _exportProgressBar;

		
		private System.Windows.Forms.Label _resultLabel;

		
		private System.Windows.Forms.Button _testButton;

		
		private System.Windows.Forms.PictureBox _successPicture;

		
		private System.Windows.Forms.PictureBox _previewBox;

#endregion
		
		/// <summary>
		/// Builds the controls, then runs the load routine directly, so the export thread starts
		/// while the control is being constructed.
		/// </summary>
		public ExportRunCtrl(ExportWizardBase parent)
		{
			this._parent = parent;

			
			InitializeComponent();

			
			// Reading Handle makes the preview box create its window now on the UI thread, so the
			// worker thread can use the stored value without touching the control.
			this._handle = this._previewBox.Handle;

			this.BackColor = Color.Transparent;

			this.SetText();
			
			// Disables wizard navigation and hides the success picture before any work starts.
			DisplaySuccess(false);

			
			// The load routine is called here by hand; InitializeComponent does not hook it to the
			// Load event.
			this.ExportRunCtrl_Load(this, null);
		}

		
		private void SetText()
		{
			this._testButton.Text = Resources.ExportTestInstallation;
			this._resultLabel.Text = "";
			this._exportProgressLabel.Text = Resources.ExportProgress;
		}

		
		/// <summary>
		/// Toggles the finished-state UI. It is called with false at startup and with the success
		/// flag on every timer tick. For the self-contained executable type the test button is
		/// hidden, and for other types it is only enabled. The preview box shows only during a
		/// movie export that has not finished, and it shares its position with the success picture.
		/// </summary>
		private void DisplaySuccess(bool show)
		{
			if (this._parent.Type == ExportWizardBase.TExportType.EXPORT_EXE2)
				this._testButton.Visible = false;
			else
				this._testButton.Enabled = show;


			this._successPicture.Visible = show;
			this._resultLabel.Visible = true;
			this._parent.EnableNavigation = show;

			if (this._parent.Type == ExportWizardBase.TExportType.EXPORT_MOVIE)
				this._previewBox.Visible = !show;
			else
				this._previewBox.Visible = false;
		}

		
		/// <summary>
		/// Keyboard hook with an empty body; keys have no effect on this page.
		/// </summary>
		public void OnSEKeyDown(KeyEventArgs e)
		{
		}


		
		/// <summary>
		/// Movie export, run on a worker thread. Embedded video clips are first converted to
		/// frames, taking progress up to 25. A sound track is then mixed. The document is saved to
		/// a temp file and the player renders it frame by frame, taking progress from 25 to 75, or
		/// from 0 to 75 when there are no clips. Finally the frames are encoded into the output
		/// movie, taking progress from 75 to 100.
		/// </summary>
		private void ExtractForMovie()
		{
			
			GeneralTool.SetThreadLanguage();

			
			Log.Reset();
			Log.Write("Start Extracting Movie");
			_progressText = "";
			_progress = 0;

			
			float fps = (float)this._parent.MovieFps;
			// Rounds the frame period to whole milliseconds and converts it back to a rate. For
			// example, 25 fps gives 40 ms and stays 25, while 30 fps gives 33.33 ms, rounded to
			// 33, which yields about 30.303 fps.
			float ffps = 1000.0f / (float)(Math.Round(1.0f / (float)(fps) * 1000.0f));
			string appPath = GeneralTool.GetTmpPath();
			string expPath = appPath + MainForm.Instance().TmpExportPath;
			
			SEFile file = MainForm.Instance().getCurrentDoc();

			Log.Write("appPath: " + appPath);
			Log.Write("ExportPath: " + expPath);
			Log.Write("TmpPath: " + appPath + MainForm.Instance().TmpPath);
			
			int nMovies = 0;
			
			// Counts the clips first so that ExportInnerMovies can scale each clip's share of
			// progress. Objects with type 1 and backgrounds with types 130 to 139 count.
			foreach (SEObject o in file.Objects)
			{
				if (o.TypeID == 1)
					nMovies++;
			}
			
			foreach (SEBackground o in file.Backgrounds)
			{
				if (o.TypeID >= 130 && o.TypeID < 140)
					nMovies++;
			}
			
			Log.Write("Number of movie to export: " + nMovies);
			
			int currentMovie = 0;
			
			foreach (SEObject o in file.Objects)
			{
				if (o.TypeID == 1)
				{
					currentMovie++;
					ExportInnerMovies(o, currentMovie, nMovies, appPath);
				}
			}
			
			foreach (SEBackground o in file.Backgrounds)
			{
				if (o.TypeID >= 130 && o.TypeID < 140)
				{
					currentMovie++;
					ExportInnerMovies(o, currentMovie, nMovies, appPath);
				}
			}

			this._progressText = Resources.ExportMovieStep4;

			
			// Builds the mixed sound track. An empty return means there is no sound.
			string outMusic = CreateMovieSound.Create(ref _bStopExport);
			bool bHasSound = false;

			
			SEFile currentDoc = MainForm.Instance().getCurrentDoc();
			if (outMusic != "")
			{
				bHasSound = true;
				// Works on a copy of the open document so that replacing its music list does not
				// change what the user is editing. The single music entry is attached to the first
				// slide, so the document needs at least one slide.
				currentDoc = new SEFile(currentDoc);
				currentDoc.Musics.Clear();
				SEMusic music = new SEMusic(0);
				currentDoc.Musics.Add(music);
				music.Filename = outMusic;
				music.SlideId = currentDoc.Slides[0].ID;
			}
			Log.Write("music export ok");

			Log.Write("Launch player in export mode");
			
			
			string filename = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + MainForm.Instance().TmpFilename;

			
			Log.Write("filename" + filename);


			
			Log.Write("Creating dir: " + GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath);
			Directory.CreateDirectory(GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath);
			Log.Write("dir created");

			
			if (currentDoc.SaveTmp(filename))
			{
				Log.Write("saved tmp file");

				string args = "";

				
				// The total duration comes from the open document, not from the copy. It drives
				// the frame count and the encoder's total length.
				int msTot = MainForm.Instance().getCurrentDoc().getTotalTime();
				
				Log.Write("msTot: " + msTot);

				
				int nFrames = 0;

				
				Log.Write("FPS: " + fps);

				int width = this._parent.MovieWidth;
				Log.Write("movie width: " + width);

				
				// The codec's lossless flag selects the trailing switch and, further down, whether
				// frames are polled as .png or .jpg files.
				if (VideoCodecs.GetCodecs()[this._parent.MovieVCodec].LossLess)
					args = " {" + width + "} [" + fps + "] #" + this._handle + "@ -l";
				else
					args = " {" + width + "} [" + fps + "] #" + this._handle + "@ -e";


				// For example, 60000 ms at 25 fps gives 1500 frames; the cast truncates any
				// fraction.
				nFrames = (int)(msTot * fps / 1000.0f);
				Log.Write("Parameters: " + args);
				Log.Write("nFrames: " + nFrames);

				
				// Runs se.exe from the application folder with the temp document path followed by
				// the width, rate, preview handle and mode switch.
				System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(GeneralTool.GetAppDir() + "\\se.exe", filename + args);
				startInfo.WorkingDirectory = System.Windows.Forms.Application.StartupPath;

				
				System.Diagnostics.Process playerProcess = new System.Diagnostics.Process();


				playerProcess.StartInfo = startInfo;

				
				Log.Write("start blitz in export");
				playerProcess.Start();
				Log.Write("started");


				int currentFrame = 0;
				// Progress is estimated from outside the player. Every 200 ms, if the file for the
				// current frame index exists, the index moves ahead by 5, capped at nFrames.
				while (!playerProcess.HasExited)
				{
					System.Threading.Thread.Sleep(200);
					string frm = GeneralTool.GetTmpPath() + MainForm.Instance().TmpExportPath + "/output_" + currentFrame + ".jpg";
					if (VideoCodecs.GetCodecs()[this._parent.MovieVCodec].LossLess)
						frm = GeneralTool.GetTmpPath() + MainForm.Instance().TmpExportPath + "/output_" + currentFrame + ".png";
					
					if (File.Exists(frm))
						currentFrame += 5;
					
					if (currentFrame > nFrames)
						currentFrame = nFrames;
					
					this._progressText = Resources.ExportMovieStep2a + currentFrame + Resources.ExportMovieStep2b + nFrames;

					int nRatio;
					
					// Clip extraction used the first quarter of the bar, so rendering maps onto 25
					// to 75. For example, frame 100 of 400 gives 25 + 5000 / 400 = 37 in integer
					// arithmetic. Without clips it maps onto 0 to 75, and Math.Max keeps a zero
					// frame count from dividing by zero.
					if (nMovies > 0)
						nRatio = 25 + 50 * currentFrame / Math.Max(nFrames, 1);
					else
						nRatio = 75 * currentFrame / Math.Max(nFrames, 1);

					
					if (nRatio > 100) nRatio = 100;
					_progress = nRatio;

					
					// On stop, the player is killed and the method returns, leaving the success
					// flag false.
					if (CheckForStopExport())
					{
						Log.Write("export stopped");
						playerProcess.Kill();
						return;
					}
				}
				
				Log.Write("export finished");
				Log.WriteInFile("export finished");
				playerProcess.Close();

				Log.Write("music export ok");
				Log.WriteInFile("music export ok");
				
				
				_progressText = Resources.ExportMovieStep5;
				// Encodes the rendered frames with the rounded rate, so the movie timing matches
				// the whole-millisecond frame period.
				PicturesToMovie convert = new PicturesToMovie();
				convert.OutFilename = this._parent.ExportFilename;
				convert.Fps = ffps;
				
				convert.AudioQuality = _parent.MovieSoundQuality;
				convert.Width = this._parent.MovieWidth;
				convert.Height = this._parent.MovieHeight;
				convert.MovieFormat = this._parent.MovieFormat;
				convert.VideoCodec = this._parent.MovieVCodec;
				convert.AudioCodec = this._parent.MovieACodec;
				convert.VBitRate = this._parent.MovieVideoBitRate;
				convert.ABitRate = this._parent.MovieAudioBitRate;
				convert.Quality = this._parent.Quality;
				convert.TotalLength = msTot;
				convert.AdditionalCommandLine = this._parent.AdditionalCommandLine;
				Log.Write("avi filename: " + convert.OutFilename);
				Log.Write("Avi fps: " + fps);
				Log.Write("Total length : " + msTot);

				Log.WriteInFile("avi filename: " + convert.OutFilename);
				Log.WriteInFile("Avi fps: " + fps);
				Log.WriteInFile("Total length : " + msTot);

				Log.WriteInFile("Param  OutFilename: " + this._parent.ExportFilename);
				Log.WriteInFile("Param  Width: " + this._parent.MovieWidth);
				Log.WriteInFile("Param  Height: " + this._parent.MovieHeight);
				Log.WriteInFile("Param  MovieFormat: " + this._parent.MovieFormat);
				Log.WriteInFile("Param  MovieVCodec: " + this._parent.MovieVCodec);
				Log.WriteInFile("Param  MovieACodec: " + this._parent.MovieACodec);
				Log.WriteInFile("Param  MovieVideoBitRate: " + this._parent.MovieVideoBitRate);
				Log.WriteInFile("Param  MovieAudioBitRate: " + this._parent.MovieAudioBitRate);
				Log.WriteInFile("Param  Quality: " + this._parent.Quality);
				Log.WriteInFile("Param  Additional Command Line: " + this._parent.AdditionalCommandLine);
				// The mixed track is attached only when CreateMovieSound produced one; otherwise
				// the movie has no audio.
				if (bHasSound)
				{
					Log.Write("Avi has sound");
					Log.WriteInFile("Avi has sound");
					convert.Music = outMusic;
				}

				
				convert.StartConversion();
				while (!convert.IsConversionDone())
				{

					System.Threading.Thread.Sleep(200);
					// Encoding fills the last quarter. For example, 60 percent becomes 60 / 4 + 75
					// = 90.
					int nRatio = convert.GetPercentConversion();
					nRatio /= 4;
					_progress = nRatio + 75;

					
					if (CheckForStopExport())
					{
						Log.WriteInFile("conversionn stopped");
						Log.Write("conversionn stopped");
						convert.StopConversion();
						return;
					}
				}
				Log.WriteInFile("cpnversion is done 3");
				Log.Write("cpnversion is done 3");

				_progress = 100;
				_progressText = Resources.ExportResultText + this._parent.ExportFilename;
			}
			else
			{
				// If the temp document cannot be saved, nothing is rendered; the status text stays
				// at the sound step and success is never signalled.
				Log.Write("saving tmp file failed");
				return;
			}
			_progressText = Resources.ExportResultText + this._parent.ExportFilename;
			_displaySuccess = true;
		}

		
		private void ExtractForExeTrue()
		{
			ExtractForExe(true);
		}

		
		private void ExtractForExeFalse()
		{
			ExtractForExe(false);
		}

		
		/// <summary>
		/// Builds an installer, or a screensaver installer when isScreenSaver is true. Media,
		/// player files, shared data, the saved document, 3D resources, fonts and textures are
		/// staged under the temp export folder. An Inno Setup script template is then filled in and
		/// compiled with ISCC. Progress moves in fixed steps of 10, and no stop flag is checked on
		/// this path.
		/// </summary>
		private void ExtractForExe(bool isScreenSaver)
		{
			GeneralTool.SetThreadLanguage();  
			
			this._progress = 0;

			
			string userFontDir = GeneralTool.GetUserFontDir();
			string appPath = MainForm.AppPath;
			string tmpPath = GeneralTool.GetTmpPath();
			string exportPath = tmpPath + MainForm.Instance().TmpExportPath;
			string outDatPath = exportPath + "/data/";
			SEFile file = MainForm.Instance().getCurrentDoc();

		
			Directory.CreateDirectory(outDatPath);
			Directory.CreateDirectory(exportPath + "/tmp");

			
			// Media paths are relative names. Each file is copied from its full path to the same
			// relative path under the export folder, and empty entries are skipped.
			foreach (SEObject o in file.Objects)
			{
				List<string> l = o.GetMediaList();
				for (int i = 0; i < l.Count; i++)
					if (l[i] != "")
						GeneralTool.CopyFileOverwrite(GeneralTool.AddFullPath(l[i]), exportPath + l[i]);
			}
			this._progress = 10;

			foreach (SEBackground o in file.Backgrounds)
			{
				List<string> l = o.GetMediaList();
				for (int i = 0; i < l.Count; i++)
					if (l[i] != "")
					{
						// Case-sensitive check. Background files stored under the application's
						// backgrounds folder are flattened into the export's tmp folder under
						// their bare file name.
						if (l[i].StartsWith("\\Data\\backgrounds"))
						{
							string newName = "\\tmp\\" + GeneralTool.GetFilename(l[i]);
							GeneralTool.CopyFileOverwrite(GeneralTool.AddFullPath(l[i]), exportPath + newName);

						}
						else
							GeneralTool.CopyFileOverwrite(GeneralTool.AddFullPath(l[i]), exportPath + l[i]);
					}
			}
			this._progress = 20;

			foreach (SETransition o in file.Transitions)
			{
				List<string> l = o.GetMediaList();
				for (int i = 0; i < l.Count; i++)
					if (l[i] != "")
						GeneralTool.CopyFileOverwrite(GeneralTool.AddFullPath(l[i]), exportPath + l[i]);
			}
			this._progress = 30;

			foreach (SEMusic o in file.Musics)
			{
				List<string> l = o.GetMediaList();
				for (int i = 0; i < l.Count; i++)
					if (l[i] != "")
						GeneralTool.CopyFileOverwrite(GeneralTool.AddFullPath(l[i]), exportPath + l[i]);
			}
			this._progress = 40;

			copy("se.exe");

			if (isScreenSaver)
				copy("SELauncher.dat", this._parent.ExportTitle + ".scr");

			// Audio libraries are copied only when the first music entry has a file name and is
			// enabled.
			if (file.Musics.Count > 0 && file.Musics[0].Filename != "" && file.Musics[0].Enabled)
			{
				copy("bass.dll");
				copy("bass_ac3.dll");
				copy("bass_cd.dll");
				copy("bass_enc.dll");
				copy("bass_flac.dll");
				copy("bass_fx.dll");
				copy("bass_midi.dll");
				copy("bass_mix.dll");
				copy("bass_tags.dll");
				copy("bass_wma.dll");
			}

			
			copy("FastExt.dll");

			this._progress = 50;

			
			copyData("particles_ds.png");
			copyData("no_picture.png");
			copyData("cube_default_image.png");
			copyData("Equa_tex.jpg");
			copyData("Reflection.jpg");
			copyData("water.jpg");
			copyData("water_anim.jpg");
			copyData("cloud1.png");
			copyData("cloud2.png");
			copyData("cloud3.png");
			copyData("cloud4.png");
			copyData("cloud5.png");
			copyData("cloud6.png");
			copyData("cloud7.png");
			copyData("cloud8.png");

			this._progress = 60;

			
			file.SaveTmp(exportPath + "data.sef");

			this._progress = 70;

			
			// One 3D object, type 3, is enough to copy the standard 3D font set and the materials
			// once; the break stops any repeat.
			foreach (SEObject o in file.Objects)
			{
				if (o.TypeID == 3)
				{
					copyDir(appPath + "Data/3DFonts/Standard", exportPath + "Data/3DFonts/Standard");
					copyDir(appPath + "Data/materials", exportPath + "Data/materials");
					break;
				}
			}


			this._progress = 80;

			
			string fontExportPath = exportPath + "/data/Fonts/";
			Directory.CreateDirectory(fontExportPath);

			// Type 0 objects are treated as 2D text and cast to SEText2DObject. A font whose .png
			// is already staged is skipped, so each font is copied once. The user font folder
			// takes precedence over the bundled fonts.
			foreach (SEObject o in file.Objects)
			{
				if (o.TypeID == 0)
				{
					SEText2DObject t = (SEText2DObject)o;
					string fontName = t.Font;
					if (!File.Exists(fontExportPath + fontName + ".png"))
					{
						
						if (File.Exists(userFontDir + fontName + ".png"))
						{
							File.Copy(userFontDir + fontName + ".png", fontExportPath + fontName + ".png");
							File.Copy(userFontDir + fontName + ".dat", fontExportPath + fontName + ".dat");
						}
						else
						{
							File.Copy(appPath + "Data/Fonts/" + fontName + ".png", fontExportPath + fontName + ".png");
							
							File.Copy(appPath + "Data/Fonts/" + fontName + ".dat", fontExportPath + fontName + ".dat");
						}
					}
				}
			}

			
			copyDir(appPath + "Data/textures", exportPath + "Data/textures");

			this._progress = 90;


			// The template differs for the screensaver. The placeholders are replaced with the
			// title, the temp root that holds the staged files, and the output folder and base
			// name.
			string inFile = appPath + "/inno/setup_executable.iss";
			if (isScreenSaver)
				inFile = appPath + "/inno/setup_screensaver.iss";
			string outFile = exportPath + "/setup.iss";
			string text = GeneralTool.ReadFile(inFile);

			
			text = text.Replace("@TITLE@", this._parent.ExportTitle);
			text = text.Replace("@APP_PATH@", tmpPath);

			string setupFile = this._parent.ExportFilename;
			string name = GeneralTool.GetFilename(setupFile);
			// Drops the last four characters, so a name such as Show.exe becomes Show.
			name = name.Substring(0, name.Length - 4);


			text = text.Replace("@OUT_PATH@", GeneralTool.GetPath(setupFile));
			text = text.Replace("@OUT_NAME@", name);

			GeneralTool.WriteFile(outFile, text);

			
			Process process = new Process();

			process.StartInfo.UseShellExecute = false;
			process.StartInfo.RedirectStandardOutput = true;
			process.StartInfo.RedirectStandardError = true;
			process.StartInfo.Arguments = " \"" + outFile + "\"";
			process.StartInfo.FileName = appPath + "/inno/ISCC.exe";
			process.StartInfo.CreateNoWindow = true;
			process.Start();

			// Both redirected streams are read in full before the exit code is checked, so a
			// failing compile can show its messages in the result label.
			string pConsoleOutput = process.StandardOutput.ReadToEnd();
			string pConsoleError = process.StandardError.ReadToEnd();

			
			process.WaitForExit();
			int exitCode = process.ExitCode;
			process.Close();

			// On a compiler error, the compiler output becomes the status text and success is not
			// signalled.
			if (exitCode != 0)
			{
				Log.Write("ISCC failed: " + pConsoleError);
				_progressText = pConsoleOutput + pConsoleError;
				return;
			}

			this._progress = 100;
			_displaySuccess = true;
			_progressText = Resources.ExportResultText + this._parent.ExportFilename;
		}

		
		/// <summary>
		/// Builds a self-contained executable. The launcher is copied to the output path and opened
		/// as an SEExecutableFile. Every file the player needs is registered with Add, giving the
		/// source path and the name to store inside. Save writes the result.
		/// </summary>
		private void ExtractForSelfExe()
		{
			
			GeneralTool.SetThreadLanguage();     
		
			this._progress = 0;


			
			GeneralTool.CopyFileOverwrite(MainForm.AppPath + "\\launcher.exe", this._parent.ExportFilename);

			string appPath = MainForm.AppPath;

			string userFontDir = GeneralTool.GetUserFontDir();
			string tmpPath = GeneralTool.GetTmpPath();
			string exportPath = tmpPath + MainForm.Instance().TmpExportPath;

			// InitForSave is called before any Add; the added entries are written by Save.
			SEExecutableFile exe = new SEExecutableFile(this._parent.ExportFilename);
			exe.InitForSave();

			SEFile file = MainForm.Instance().getCurrentDoc();

			foreach (SEObject o in file.Objects)
			{
				List<string> l = o.GetMediaList();
				for (int i = 0; i < l.Count; i++)
					if (l[i] != "")
						exe.Add(GeneralTool.AddFullPath(l[i]), l[i]);
			}
			this._progress = 10;

			foreach (SEBackground o in file.Backgrounds)
			{
				List<string> l = o.GetMediaList();
				for (int i = 0; i < l.Count; i++)
					if (l[i] != "")
						exe.Add(GeneralTool.AddFullPath(l[i]), l[i]);
			}
			this._progress = 20;

			foreach (SETransition o in file.Transitions)
			{
				List<string> l = o.GetMediaList();
				for (int i = 0; i < l.Count; i++)
					if (l[i] != "")
						exe.Add(GeneralTool.AddFullPath(l[i]), l[i]);
			}
			this._progress = 30;

			foreach (SEMusic o in file.Musics)
			{
				List<string> l = o.GetMediaList();
				for (int i = 0; i < l.Count; i++)
					if (l[i] != "")
						exe.Add(GeneralTool.AddFullPath(l[i]), l[i]);
			}
			this._progress = 40;

			exe.Add(GeneralTool.GetAppDir() + "\\se.exe", "se.exe");

			
			// Unlike the installer path, the audio libraries are added when any music entry is
			// enabled and has a non-empty file name.
			bool hasMusic = false;
			foreach (SEMusic m in file.Musics)
				if (m.Filename != null && m.Filename != "" && m.Enabled)
					hasMusic = true;

			if (hasMusic)
			{
				exe.Add(GeneralTool.GetAppDir() + "\\bass.dll", "bass.dll");
				exe.Add(GeneralTool.GetAppDir() + "\\bass_ac3.dll", "bass_ac3.dll");
				exe.Add(GeneralTool.GetAppDir() + "\\bass_cd.dll", "bass_cd.dll");
				exe.Add(GeneralTool.GetAppDir() + "\\bass_enc.dll", "bass_enc.dll");
				exe.Add(GeneralTool.GetAppDir() + "\\bass_flac.dll", "bass_flac.dll");
				exe.Add(GeneralTool.GetAppDir() + "\\bass_fx.dll", "bass_fx.dll");
				exe.Add(GeneralTool.GetAppDir() + "\\bass_midi.dll", "bass_midi.dll");
				exe.Add(GeneralTool.GetAppDir() + "\\bass_mix.dll", "bass_mix.dll");
				exe.Add(GeneralTool.GetAppDir() + "\\bass_tags.dll", "bass_tags.dll");
				exe.Add(GeneralTool.GetAppDir() + "\\bass_wma.dll", "bass_wma.dll");
			}

			
			exe.Add(GeneralTool.GetAppDir() + "\\FastExt.dll", "FastExt.dll");

			this._progress = 50;

			
			exe.Add(GeneralTool.GetAppDir() + "\\Data\\particles_ds.png", "Data\\particles_ds.png");
			exe.Add(GeneralTool.GetAppDir() + "\\Data\\no_picture.png", "Data\\no_picture.png");
			exe.Add(GeneralTool.GetAppDir() + "\\Data\\cube_default_image.png", "Data\\cube_default_image.png");
			exe.Add(GeneralTool.GetAppDir() + "\\Data\\Equa_tex.jpg", "Data\\Equa_tex.jpg");
			exe.Add(GeneralTool.GetAppDir() + "\\Data\\Reflection.jpg", "Data\\Reflection.jpg");
			exe.Add(GeneralTool.GetAppDir() + "\\Data\\water.jpg", "Data\\water.jpg");
			exe.Add(GeneralTool.GetAppDir() + "\\Data\\water_anim.jpg", "Data\\water_anim.jpg");
			exe.Add(GeneralTool.GetAppDir() + "\\Data\\cloud1.png", "Data\\cloud1.png");
			exe.Add(GeneralTool.GetAppDir() + "\\Data\\cloud2.png", "Data\\cloud2.png");
			exe.Add(GeneralTool.GetAppDir() + "\\Data\\cloud3.png", "Data\\cloud3.png");
			exe.Add(GeneralTool.GetAppDir() + "\\Data\\cloud4.png", "Data\\cloud4.png");
			exe.Add(GeneralTool.GetAppDir() + "\\Data\\cloud5.png", "Data\\cloud5.png");
			exe.Add(GeneralTool.GetAppDir() + "\\Data\\cloud6.png", "Data\\cloud6.png");
			exe.Add(GeneralTool.GetAppDir() + "\\Data\\cloud7.png", "Data\\cloud7.png");
			exe.Add(GeneralTool.GetAppDir() + "\\Data\\cloud8.png", "Data\\cloud8.png");

			this._progress = 60;


			
			// The document is first saved to the temp export folder and then embedded from there
			// as data.sef.
			file.SaveTmp(exportPath + "data.sef");
			exe.Add(exportPath + "data.sef", "data.sef");

			this._progress = 70;


			
			foreach (SEObject o in file.Objects)
			{
				if (o.TypeID == 3)
				{
					copyDir2Exe(appPath + "Data/3DFonts/Standard", "Data/3DFonts/Standard", exe);
					copyDir2Exe(appPath + "Data/materials", "Data/materials", exe);
					break;
				}
			}
			this._progress = 80;


			
			string fontExportPath = "data/Fonts/";

			// Tracks the fonts already added, since Add has no duplicate check shown here and
			// several text objects may share a font.
			List<string> fontToExport = new List<string>();

			foreach (SEObject o in file.Objects)
			{
				if (o.TypeID == 0)
				{
					SEText2DObject t = (SEText2DObject)o;
					string fontName = t.Font;
					bool skip = false;
					foreach (string f in fontToExport)
						if (f == fontName)
							skip = true;

					if (!skip)
					{
						if (File.Exists(userFontDir + fontName + ".png"))
						{
							exe.Add(userFontDir + fontName + ".png", fontExportPath + fontName + ".png");
							exe.Add(userFontDir + fontName + ".dat", fontExportPath + fontName + ".dat");
						}
						else
						{
							exe.Add(appPath + "Data/Fonts/" + fontName + ".png", fontExportPath + fontName + ".png");
							exe.Add(appPath + "Data/Fonts/" + fontName + ".dat", fontExportPath + fontName + ".dat");
						}
						fontToExport.Add(fontName);
					}
				}
			}

			
			copyDir2Exe(appPath + "Data/textures", "Data/textures", exe);
			exe.Add(GeneralTool.GetAppDir() + "\\se.exe", "se.exe");


			this._progress = 90;

			
			exe.Save();

			this._progress = 100;
			this._displaySuccess = true;
			_progressText = Resources.ExportResultText + this._parent.ExportFilename;
		}

		
		/// <summary>
		/// Copies only the top-level files of s into d, overwriting existing ones; subfolders are
		/// not copied.
		/// </summary>
		private void copyDir(string s, string d)
		{
			Directory.CreateDirectory(d);

			string[] files = Directory.GetFiles(s);

			for (int i = 0; i < files.Length; i++)
			{
				string filename = GeneralTool.GetFilename(files[i]);
				GeneralTool.CopyFileOverwrite(files[i], d + "/" + filename);
			}
		}

		
		/// <summary>
		/// Registers the top-level files of s under the stored folder name d; no directory is
		/// created on disk.
		/// </summary>
		private void copyDir2Exe(string s, string d, SEExecutableFile exe)
		{
			string[] files = Directory.GetFiles(s);

			for (int i = 0; i < files.Length; i++)
			{
				string filename = GeneralTool.GetFilename(files[i]);
				exe.Add(files[i], d + "/" + filename);
			}
		}

		
		/// <summary>
		/// Copies a file from the application's Data folder to the data folder of the temp export.
		/// </summary>
		private void copyData(string src)
		{
			string appPath = MainForm.AppPath;
			string exportPath = GeneralTool.GetTmpPath() + MainForm.Instance().TmpExportPath;

			GeneralTool.CopyFileOverwrite(appPath + "/Data/" + src, exportPath + "/data/" + src);
		}

		
		/// <summary>
		/// Copies a file from the application folder to the same relative name in the temp export
		/// folder.
		/// </summary>
		private void copy(string src)
		{
			string appPath = MainForm.AppPath;
			string exportPath = GeneralTool.GetTmpPath() + MainForm.Instance().TmpExportPath;

			GeneralTool.CopyFileOverwrite(appPath + src, exportPath + src);
		}

		
		/// <summary>
		/// Same as copy(src), but stores the file under another name in the export folder.
		/// </summary>
		private void copy(string src, string dst)
		{
			string appPath = MainForm.AppPath;
			string exportPath = GeneralTool.GetTmpPath() + MainForm.Instance().TmpExportPath;

			GeneralTool.CopyFileOverwrite(appPath + src, exportPath + dst);
		}

		
		/// <summary>
		/// Clears the temp export folder, picks the worker for the wizard's export type and starts
		/// the polling timer. Any type other than movie, installer or self-contained executable is
		/// treated as a screensaver.
		/// </summary>
		private void ExportRunCtrl_Load(object sender, EventArgs e)
		{
			string basePath = GeneralTool.GetTmpPath() + MainForm.Instance().TmpExportPath;

			try
			{
				if (Directory.Exists(basePath))
					Directory.Delete(basePath, true);
			}
			catch (IOException)
			{

			}
			Directory.CreateDirectory(basePath);

			if (this._parent.Type == ExportWizardBase.TExportType.EXPORT_MOVIE)
			{
				this._resultLabel.Visible = true;
				this._testButton.Visible = false;
				this._previewBox.Visible = true;
				// The worker runs on its own thread so that the UI stays responsive; it talks to
				// the UI only through the shared progress fields.
				System.Threading.Thread thr = new System.Threading.Thread(new System.Threading.ThreadStart(this.ExtractForMovie));
				thr.Start();
			}
			else if (this._parent.Type == ExportWizardBase.TExportType.EXPORT_EXE)
			{
				this._resultLabel.Text = ""; 
				this.Refresh();
				System.Threading.Thread thr = new System.Threading.Thread(new System.Threading.ThreadStart(this.ExtractForExeFalse));
				thr.Start();

				this.Refresh();

			}
			else if (this._parent.Type == ExportWizardBase.TExportType.EXPORT_EXE2)
			{
				this._resultLabel.Text = "";
				this.Refresh();
				System.Threading.Thread thr = new System.Threading.Thread(new System.Threading.ThreadStart(this.ExtractForSelfExe));
				thr.Start();

				this.Refresh();

			}
			else
			{
				this._resultLabel.Text = "";
				this.Refresh();
				System.Threading.Thread thr = new System.Threading.Thread(new System.Threading.ThreadStart(this.ExtractForExeTrue));
				thr.Start();

				this.Refresh();

			}
			_timer = new Timer();
			
			_timer.Tick += new EventHandler(OnTimedEvent);

			
			// 500 ms between UI refreshes. The worker itself polls its child processes every 200
			// ms.
			_timer.Interval = 500;
			_timer.Start();
		}

		
		/// <summary>
		/// Runs on the UI thread. It mirrors the worker's fields into the controls and reapplies
		/// the success state. Once success is seen, it stops and disposes the timer, so the last
		/// values stay displayed.
		/// </summary>
		private void OnTimedEvent(Object myObject, EventArgs myEventArgs)
		{
			this._exportProgressBar.Value = this._progress;
			this._resultLabel.Text = this._progressText;
			DisplaySuccess(_displaySuccess);
			if (this._displaySuccess)
			{
				_timer.Stop();
				_timer.Dispose();
			}

			this.Refresh();
		}

		
		/// <summary>
		/// Launches the exported file directly, either the installer or the executable; the process
		/// is not awaited and its redirected output is not read.
		/// </summary>
		private void _testButton_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process exportedProcess = new System.Diagnostics.Process();

			exportedProcess.StartInfo.UseShellExecute = false;
			exportedProcess.StartInfo.RedirectStandardOutput = true;
			exportedProcess.StartInfo.RedirectStandardError = true;
			exportedProcess.StartInfo.FileName = _parent.ExportFilename;
			exportedProcess.StartInfo.CreateNoWindow = true;
			exportedProcess.Start();
		}


		
		/// <summary>
		/// Requests cancellation and stops UI polling. The movie worker notices the flag at its
		/// next 200 ms check, while the installer workers run on to completion.
		/// </summary>
		public void StopExport()
		{
			this._bStopExport = true;
			_timer.Stop();
			_timer.Dispose();
		}

		
		private bool CheckForStopExport()
		{
			if (!this._bStopExport)
				return false;

			return true;
		}


		
		/// <summary>
		/// Only .wmv and .avi media, in any case, are converted to pictures. Paths under
		/// \data\backgrounds\ are resolved from the application folder, and others from appPath.
		/// </summary>
		private void ExportInnerMovies(SEBase o, int currentMovie, int nMovies, string appPath)
		{
			List<string> l = o.GetMediaList();
			for (int i = 0; i < l.Count; i++)
			{
				_progressText = Resources.ExportMovieStep1;
				if (l[i] != "")
				{

					if (l[i].ToLower().EndsWith(".wmv") || l[i].ToLower().EndsWith(".avi"))
					{

						MovieToPictures convert = new MovieToPictures();
						if (l[i].ToLower().StartsWith("\\data\\backgrounds\\"))
							convert.InFilename = GeneralTool.GetAppDir() + l[i];
						else
							convert.InFilename = appPath + l[i];
						
						Log.Write("Movie: " + convert.InFilename + " analyze...");
						convert.Analyze();
						Log.Write("Analyze done");
						
						
						
						float fps = (float)this._parent.MovieFps;
						float ffps = 1000.0f / (float)(Math.Round(1.0f / (float)(fps) * 1000.0f));
						convert.Fps = ffps;

						Log.Write("FPS: " + ffps);
						convert.StartConversion();
						Log.Write("Starting conversion...");
						while (!convert.IsConversionDone())
						{

							System.Threading.Thread.Sleep(200);
							int nRatio = convert.GetPercentConversion();
							nRatio /= 4;
							nRatio = (nRatio * currentMovie) / nMovies;
							_progress = nRatio;


							if (CheckForStopExport())
							{
								Log.Write("Trying to stop conversion");
								convert.StopConversion();
								Log.Write("conversion stoped");
								return;
							}
						}
					}
				}
			}


		}

#region Component Designer generated code
		
		/// <summary>
		/// Disposes the designer component container before the base control cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		
		/// <summary>
		/// Creates and lays out the controls. The preview box and the success picture share the
		/// same location, and DisplaySuccess decides which of them is visible.
		/// </summary>
		private void InitializeComponent()
		{
			this._exportProgressLabel = new System.Windows.Forms.Label();
			this._exportProgressBar = new System.Windows.Forms.ProgressBar();
			this._resultLabel = new System.Windows.Forms.Label();
			this._testButton = new System.Windows.Forms.Button();
			this._successPicture = new System.Windows.Forms.PictureBox();
			this._previewBox = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this._successPicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._previewBox)).BeginInit();
			this.SuspendLayout();
		
			this._exportProgressLabel.AutoSize = true;
			this._exportProgressLabel.Location = new System.Drawing.Point(9, 27);
			this._exportProgressLabel.Name = "_exportProgressLabel";
			this._exportProgressLabel.Size = new System.Drawing.Size(35, 13);
			this._exportProgressLabel.TabIndex = 0;
			this._exportProgressLabel.Text = "label1";
			
			this._exportProgressBar.Location = new System.Drawing.Point(145, 17);
			this._exportProgressBar.Name = "_exportProgressBar";
			this._exportProgressBar.Size = new System.Drawing.Size(481, 23);
			this._exportProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this._exportProgressBar.TabIndex = 2;
			this._resultLabel.BackColor = System.Drawing.Color.Transparent;
			this._resultLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._resultLabel.Location = new System.Drawing.Point(145, 70);
			this._resultLabel.Name = "_resultLabel";
			this._resultLabel.Size = new System.Drawing.Size(481, 149);
			this._resultLabel.TabIndex = 4;
			this._resultLabel.Text = "label3";
			this._testButton.Location = new System.Drawing.Point(148, 234);
			this._testButton.Name = "_testButton";
			this._testButton.Size = new System.Drawing.Size(275, 31);
			this._testButton.TabIndex = 5;
			this._testButton.Text = "button1";
			this._testButton.UseVisualStyleBackColor = true;
			this._testButton.Click += new System.EventHandler(this._testButton_Click);
			this._successPicture.Image = GalleNia.Properties.Resources.success128;
			this._successPicture.Location = new System.Drawing.Point(12, 70);
			this._successPicture.Name = "_successPicture";
			this._successPicture.Size = new System.Drawing.Size(127, 134);
			this._successPicture.TabIndex = 7;
			this._successPicture.TabStop = false;
			// _previewBox
			this._previewBox.BackColor = System.Drawing.Color.Black;
			this._previewBox.Location = new System.Drawing.Point(12, 70);
			this._previewBox.Name = "_previewBox";
			this._previewBox.Size = new System.Drawing.Size(100, 75);
			this._previewBox.TabIndex = 8;
			this._previewBox.TabStop = false;
			this._previewBox.Visible = false;
			// ExportRunCtrl
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this._previewBox);
			this.Controls.Add(this._successPicture);
			this.Controls.Add(this._testButton);
			this.Controls.Add(this._resultLabel);
			this.Controls.Add(this._exportProgressBar);
			this.Controls.Add(this._exportProgressLabel);
			this.DoubleBuffered = true;
			this.Name = "ExportRunCtrl";
			this.Size = new System.Drawing.Size(653, 290);
			((System.ComponentModel.ISupportInitialize)(this._successPicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._previewBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
#endregion
	}
}
