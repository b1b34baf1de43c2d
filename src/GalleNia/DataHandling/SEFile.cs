/*
 * Holds an editable presentation: its settings plus lists of slides, objects, backgrounds,
 * transitions and musics, linked to each other by integer IDs. It reads and writes these in a
 * tagged binary format. Open resets the document, checks the "SE-FILE" header and version, then
 * hands each chunk to the Add method chosen by its tag string; Save writes the same header and
 * chunks through the matching Save helpers, and SaveArchive packs that file with the referenced
 * media into a compressed archive. SaveTmpOne and SaveTmpPreview write subsets for one slide or
 * from a slide onward, and SavePlayer writes a pipe-separated text dump followed by media bytes.
 * Undo history sits in static fields shared by every instance: SaveState pushes a copy made by the
 * copy constructor, and Undo and Redo copy a snapshot back through copyData.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using GalleNia.Tools;
using System.Drawing;
using GalleNia;
using GalleNia.Transitions;
using GalleNia.Backgrounds;
using GalleNia.DataHandling.Objects;
using GalleNia.SEControls;

namespace GalleNia.DataHandling
{
	/// <summary>
	/// This class manage a SEFile (GalleNia File). Therefore, it contains the description of the complete presentation (slides, effects, datas, objects, etc...)
	/// It is also able to save/load it under its true type : ".sef" file.
	/// </summary>
	public class SEFile
	{
		#region Members
		/// <summary>
		/// Written into every file header, and Open refuses any file whose stored version is
		/// larger. SaveState also uses it as the maximum number of undo snapshots, so raising the
		/// file version lengthens the undo history as well.
		/// </summary>
		private const int CURRENT_FILE_VERSION = 10;

		/// <summary>
		/// Filled only by Open, from files of version 8 or later. copyData does not copy it, so an
		/// undo keeps the value already on this instance.
		/// </summary>
		public string LastMachineName
		{
			get { return _lastMachineName; }
		}
		/// <summary>
		/// The setter calls _parent.UpdateTitle on every assignment, even when the value is
		/// unchanged, so setting it needs a non-null parent form.
		/// </summary>
		public bool Modified
		{
			set
			{
				_isModified = value;
				_parent.UpdateTitle();
			}
			get
			{
				return _isModified;
			}
		}

		private MainForm _parent;										// parent form (MainForm by most cases)

		private string _filename = "";									// filename of the presentation (can be empty string if it is not saved yet)
		private bool _isLoop;											// an option that say if the presentation should loop
		/// <summary>
		/// A value above zero is a custom ratio. -2, -3 and -4 select 4/3, 16/10 and 16/9, as
		/// decoded by RatioAsText and RealRatio.
		/// </summary>
		private float _ratio = -1;										// document ratio (specified by the user, can be auto if ratio==-1 (recommended))
		private int _clickTarget = 0;									// click target type for the complete document (ie: _top)
		private int _width = 1024;										// screen width
		private int _height = 768;										// screen height
		private float _fps = 30;											// frame per second
		private string _clickUrl = "";									// complete document url (on click go to web page)
		private Color _bgColor = Color.Black;							// complete document background color
		private string _lastMachineName = "";							// machine name of the last computer that modified this file
		/// <summary>
		/// Stored as a header flag from file version 4 on. SaveTmpOne and SaveTmpPreview always
		/// write false for it.
		/// </summary>
		private bool _waitSpaceAtStart;

		private List<SESlide> _slides;									// document's slides
		private List<SEObject> _objects;								// document's objects
		private List<SEBackground> _backgrounds;						// document's backgrounds
		private List<SETransition> _transitions;						// document's transitions
		private List<SEMusic> _musics;									// document's musics

		private bool _isModified;										// if true, the presentation has to be saved (display it on top the window)
		private SEObject _lastDeletedObject;							// A reference on the last deleted object (for CTRL+Z). Basically, it is cloned (without ID) at deletion
		private SEObject _clipboardObject;								// A reference on the object in clipboard (clone at copy)
		#endregion

		#region Constructors
		/// <summary>
		/// Copy constructor used for undo snapshots and the redo item; all copying happens in
		/// copyData, so the parent form reference is shared with the source.
		/// </summary>
		public SEFile(SEFile b)
		{
			copyData(b);
		}

		/// <summary>
		/// Copies the settings by value and fills a new list of each kind with items made by copy
		/// constructors (objects through cloneKeepID), so adding or removing items on one side
		/// leaves the other's lists alone. _isModified, _lastMachineName, _clipboardObject, _status
		/// and the save-state flag are not copied, so when Undo or Redo calls this on the live
		/// document, those fields keep their current values.
		/// </summary>
		private void copyData(SEFile b)
		{
			this._parent		= b._parent;
			this._filename		= b._filename;
			this._isLoop		= b._isLoop;
			this._ratio			= b._ratio;
			this._waitSpaceAtStart = b._waitSpaceAtStart;
			this._fps			= b._fps;
			this._width			= b._width;
			this._height		= b._height;
			this._clickUrl		= b._clickUrl;
			this._clickTarget	= b._clickTarget;
			this._bgColor		= b._bgColor;
			// When the source has no deleted object, this field keeps its old value, so an undo
			// does not clear the current last deleted object.
			if (b._lastDeletedObject != null)
			{
                this._lastDeletedObject = b._lastDeletedObject.clone();
			}

			this._slides		= new List<SESlide>();
			foreach(SESlide s in b.Slides)
				this._slides.Add(new SESlide(s));

			this._objects		= new List<SEObject>();
			foreach(SEObject o in b.Objects)
                this._objects.Add(o.cloneKeepID());

			this._backgrounds		= new List<SEBackground>();
			foreach(SEBackground s in b.Backgrounds)
				this._backgrounds.Add(new SEBackground(s));

			this._transitions		= new List<SETransition>();
			foreach(SETransition t in b.Transitions)
				this._transitions.Add(new SETransition(t));

			this._musics			= new List<SEMusic>();
			foreach(SEMusic s in b.Musics)
				this._musics.Add(new SEMusic(s));
		}

		/// <summary>
		/// Return or set the last deleted object (a deep copy is stored)
		/// </summary>
		public SEObject LastDeletedObject
		{
			get
			{
				return this._lastDeletedObject;
			}
			set
			{
                // value must not be null, since cloneKeepID is called on it. The getter returns
                // the stored copy, not the object that was assigned.
                this._lastDeletedObject = value.cloneKeepID();
			}
		}

		/// <summary>
		/// Return or set the last copied object (a deep copy is stored)
		/// </summary>
		public SEObject ClipboardObject
		{
			get
			{
				return this._clipboardObject;
			}
			set
			{
                // Same copy-on-set rule as LastDeletedObject: the stored object is a cloneKeepID
                // copy, and null cannot be assigned.
                this._clipboardObject = value.cloneKeepID();
			}
		}

		/// <summary>
		/// Return THE list (reference) of all slides objects in the presentation
		/// </summary>
		public List<SESlide> Slides
		{
			get
			{
				return this._slides;
			}
		}

		/// <summary>
		/// Return THE list (reference) of all (player) objects in the presentation
		/// </summary>
		public List<SEObject> Objects
		{
			get
			{
				return this._objects;
			}
		}

		/// <summary>
		/// Return THE list (reference) of all Backgrounds used in the presentation's slides
		/// </summary>
		public List<SEBackground> Backgrounds
		{
			get
			{
				return this._backgrounds;
			}
		}

		/// <summary>
		/// Return THE list (reference) of all Transitions used in the presentation
		/// </summary>
		public List<SETransition> Transitions
		{
			get
			{
				return this._transitions;
			}
		}

		/// <summary>
		/// Return THE list (reference) of all Musics used in the presentation
		/// </summary>
		public List<SEMusic> Musics
		{
			get
			{
				return this._musics;
			}
		}

		/// <summary>
		/// Return or set the filename of the file
		/// </summary>
		public string Filename
		{
			get
			{
				return this._filename;
			}
			set
			{
				this._filename = value;
			}
		}

		/// <summary>
		/// Return or set if the presentation should be looped
		/// </summary>
		public bool Loop
		{
			get
			{
				return this._isLoop;
			}
			set
			{
				this._isLoop = value;
			}
		}

		/// <summary>
		/// Return or set the presentation's background color
		/// </summary>
		public Color BackgroundColor
		{
			get
			{
				return this._bgColor;
			}
			set
			{
				this._bgColor = value;
			}
		}

		/// <summary>
		/// Return or set the presentation's ratio (may be automatic, predefined or custom)
		/// </summary>
		public float Ratio
		{
			get
			{
				return this._ratio;
			}
			set
			{
				this._ratio = value;
			}
		}

		/// <summary>
		/// Return or set the presentation's width resolution for the player
		/// </summary>
		public int Width
		{
			get
			{
				return this._width;
			}
			set
			{
				this._width = value;
			}
		}

		/// <summary>
		/// Return or set the presentation's height resolution for the player
		/// </summary>
		public int Height
		{
			get
			{
				return this._height;
			}
			set
			{
				this._height = value;
			}
		}

		/// <summary>
		/// Return or set the presentation's frame per second
		/// </summary>
		public float FPS
		{
			get
			{
				return this._fps;
			}
			set
			{
				this._fps = value;
			}
		}

		/// <summary>
		/// Return or set the presentation's complete document Url to go on click
		/// </summary>
		public string ClickUrl
		{
			get
			{
				return this._clickUrl;
			}
			set
			{
				this._clickUrl = value;
			}
		}

		/// <summary>
		/// Return or set the presentation's complete document clickTarget type
		/// </summary>
		public int ClickTarget
		{
			get
			{
				return this._clickTarget;
			}
			set
			{
				this._clickTarget = value;
			}
		}

		/// <summary>
		/// Return the ratio as text for informational display
		/// </summary>
		public string RatioAsText
		{
			get
			{
				// Positive values are labelled custom, and the codes -1 to -4 map to fixed names.
				// Any other value, including 0, reads "Unknown Ratio".
				if (_ratio > 0)
					return "Custom Ratio (" + _ratio + ")";

				if (_ratio == -1)
				{
					// The automatic ratio is measured from the first entry of Screen.AllScreens
					// and raised to at least 4/3. A 1920x1080 screen gives 1.777..., while a
					// 1280x1024 screen gives 1.25, which becomes 1.333....
					int h = System.Windows.Forms.Screen.AllScreens[0].Bounds.Height;
                    int w = System.Windows.Forms.Screen.AllScreens[0].Bounds.Width;

					float r = (float)w / (float)h;
					if (r < (float)(4f/3f))
						r = (float)(4f/3f);

					return "Automatic Ratio (" + r + ")";
				}

				if (_ratio == -2)
					return "Standard Ratio (4/3)";

				if (_ratio == -3)
					return "Widescreen Ratio (16/10)";

				if (_ratio == -4)
					return "Widescreen Ratio (16/9)";

				return "Unknown Ratio";
			}
		}
		
		/// <summary>
		/// Return the real ratio (used in correct formulas
		/// </summary>
		public float RealRatio
		{
			get
			{
				// Mirrors RatioAsText case for case but returns a number. The exact comparisons
				// with -1 to -4 still hold after loading, because ReadFloat turns a stored -1000
				// back into exactly -1.
				if (_ratio > 0)
					return _ratio;

				if (_ratio == -1)
				{
                    int h = System.Windows.Forms.Screen.AllScreens[0].Bounds.Height;
                    int w = System.Windows.Forms.Screen.AllScreens[0].Bounds.Width;

					float r = (float)w / (float)h;
					if (r < (float)(4f/3f))
						r = (float)(4f/3f);
					return r;
				}

				if (_ratio == -2)
					return (float)(4f/3f);

				if (_ratio == -3)
					return (float)(1.6f); // 16/10

				if (_ratio == -4)
					return (float)(16.0f/9.0f);

				// Unknown codes (0 or below -4) fall back to 4/3 here, while RatioAsText labels
				// them "Unknown Ratio".
				return (float)(4f/3f);
			}
		}

		public bool WaitSpaceAtStart
		{
			get
			{
				return this._waitSpaceAtStart;
			}
			set
			{
				this._waitSpaceAtStart = value;
			}
		}

		/// <summary>
		/// This current document
		/// </summary>
		/// <param name="parent">MainForm</param>
		public SEFile(MainForm parent)
		{
			// Creates an empty document with all five lists allocated. The other settings keep
			// their field initializers (1024x768, 30 fps, black, ratio -1) until NewDocument or
			// Open sets them.
			this._parent = parent;

			this._slides		= new List<SESlide>();
			this._objects		= new List<SEObject>();
			this._backgrounds	= new List<SEBackground>();
			this._transitions	= new List<SETransition>();
			this._musics		= new List<SEMusic>();
		}
		#endregion

		#region Neutral Methods
		/// <summary>
		/// Reset the file contents
		/// </summary>
		public void NewDocument()
		{
            // default values !!!!
            _isLoop = false;
            _waitSpaceAtStart = false;
            // The ratio starts from the registry value "ScreenRatio", with -1 (automatic) passed
            // as the default.
            _ratio = Registry.GetFloat("ScreenRatio", -1);
            _bgColor = Color.Black;
            _clickTarget = 0;
            _clickUrl = "";
            _isLoop = false;
            _fps = 30;

			// The file name becomes a display resource rather than a path. Filename then names no
			// file on disk, and SaveArchive writes to _filename, so the caller has to set a real
			// path before saving.
			_filename = Properties.Resources.NewDocument;
			_slides.Clear();
			_objects.Clear();
			_backgrounds.Clear();
			_transitions.Clear();
			_musics.Clear();
			// ResetState clears the undo list, which is static. Starting a new document therefore
			// wipes the history seen by every SEFile, which is why Merge has to put it back.
			ResetState();
			// Clearing Modified last makes UpdateTitle run once, on the already emptied document.
			Modified = false;
		}

		#endregion

		#region Compression
		/// <summary>
		/// Convenience overload: it loads without a progress dialog, then shows whatever status the
		/// load left behind (error, buy message or corrupted-file prompt) through
		/// DisplayOpenStatus.
		/// </summary>
		public bool OpenArchive(string filename)
		{
			bool result = OpenArchive(filename, null, 0);
			DisplayOpenStatus();
            return result;
		}

		/// <summary>
		/// Status 1 from SECompressedFile.Load opens the unpacked "tmp_archive.sef", then replaces
		/// _filename (which Open set to the temporary path) with the archive path, so later saves
		/// go back to the archive. Status 2 only records the corrupted status and returns true
		/// without loading anything, leaving the prompt to DisplayOpenStatus. Any other status
		/// resets to a new document and returns false. This overload never shows a message itself.
		/// </summary>
		public bool OpenArchive(string filename, SEWaitDialog dlg, int max)
		{
			SECompressedFile file = new SECompressedFile(filename, GeneralTool.GetTmpPath() + GeneralTool.Slash + MainForm.Instance().TmpPath);
			int status = file.Load(dlg, max);
            if (status == 1)  // SUCCESS
            {
                string galleniapath = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "tmp_archive.sef";
                Open(galleniapath);
                _filename = filename;
                return true;
            }
            else if (status == 2)   // CORRUPTED
            {
                _status = OpenStatus.STATUS_CORRUPTED;
                _filename = filename;
                return true;
            }
            else
            {
                NewDocument();
                return false; 
            }
		}

		public void SaveArchive()
		{
            SaveArchive(null);
		}

		/// <summary>
		/// First writes the whole document as a temporary .sef through SaveTmp. It then builds an
		/// archive holding that file plus every media path reported by objects, backgrounds,
		/// transitions and musics. A path equal to "" or to the bare temporary folder is skipped;
		/// any other path is passed to Add once per reference, with no duplicate check here.
		/// </summary>
		public void SaveArchive(SEWaitDialog dlg)
		{
            Log.WriteInFile("SEFile.SaveArchive | entering...");
            try
            {
                string galleniapath = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "tmp_archive.sef";

                Log.WriteInFile("SEFile.SaveArchive | about to create dir : " + GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath);
                // The temporary folder must exist before SaveTmp can create the .sef inside it.
                Directory.CreateDirectory(GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath);
                Log.WriteInFile("SEFile.SaveArchive | about to save tmp");
                // A false result means Save has already shown its error (including the slide-count
                // message), so the archive file is left untouched.
                if (!SaveTmp(galleniapath))
                    return;

                string tmpPathon = GeneralTool.GetTmpPath();

                Log.WriteInFile("SEFile.SaveArchive | constructing SECompressedFile: " + _filename);
                // The archive goes to _filename, so Filename must already hold the target path and
                // not the new-document resource name.
                SECompressedFile file = new SECompressedFile(_filename, GeneralTool.GetTmpPath() + GeneralTool.Slash + MainForm.Instance().TmpPath);

                Log.WriteInFile("SEFile.SaveArchive | Init for save");
                file.InitForSave();

                Log.WriteInFile("SEFile.SaveArchive | add " + galleniapath);
                file.Add(galleniapath);
                int i = 0;
                foreach(SEBase o in _objects)
                {
                    List<string> list = o.GetMediaPathList();
                    for(int k=0; k<list.Count; k++)
                    {
                        if(list[k] != "" && list[k] != tmpPathon)
                        {
                            string path = list[k];
                            file.Add(path);
                        }
                    }

                    if (dlg != null)
                    {
                        // Progress runs in four bands of 20 starting at 20: objects 20-40,
                        // backgrounds 40-60, transitions 60-80 and musics 80-100. With 4 objects
                        // the calls report 20, 25, 30 and 35. The division only runs inside a loop
                        // over the same list, so an empty list never divides by zero.
                        dlg.UpdateDisplay(20 + i * 20 / _objects.Count);
                        i++;
                    }
                }

                i = 0;
                Log.WriteInFile("SEFile.SaveArchive | add bg");
                foreach(SEBackground o in _backgrounds)
                {
                    List<string> list = o.GetMediaPathList();
                    for(int k=0; k<list.Count; k++)
                    {
                        if(list[k] != "" && list[k] != tmpPathon)
                        {
                            string path = list[k];
                            file.Add(path);
                        }
                    }

                    if (dlg != null)
                    {
                        dlg.UpdateDisplay(40 + i * 20 / _backgrounds.Count);
                        i++;
                    }
                }

                i = 0;
                Log.WriteInFile("SEFile.SaveArchive | add tr");
                foreach(SETransition o in _transitions)
                {
                    List<string> list = o.GetMediaPathList();
                    for(int k=0; k<list.Count; k++)
                    {
                        if(list[k] != "" && list[k] != tmpPathon)
                        {
                            string path = list[k];
                            file.Add(path);
                        }
                    }

                    if (dlg != null)
                    {
                        dlg.UpdateDisplay(60 + i * 20 / _transitions.Count);
                        i++;
                    }
                }

                i = 0;
                Log.WriteInFile("SEFile.SaveArchive | add music");
                foreach(SEMusic o in _musics)
                {
                    List<string> list = o.GetMediaPathList();
                    for(int k=0; k<list.Count; k++)
                    {
                        if(list[k] != "" && list[k] != tmpPathon)
                        {
                            string path = list[k];
                            file.Add(path);
                        }
                    }

                    if (dlg != null)
                    {
                        dlg.UpdateDisplay(80 + i * 20 / _musics.Count);
                        i++;
                    }
                }

                Log.WriteInFile("SEFile.SaveArchive | save...");
                file.Save();

                Modified = false;
                Log.WriteInFile("SEFile.SaveArchive | leaving...");
            }
            catch (UnauthorizedAccessException)
            {
                // An access denial gets a dedicated resource message, and any other failure shows
                // the exception text. In both cases Modified keeps its value, so the title still
                // shows unsaved changes.
                _parent.DisplayError(Properties.Resources.SaveAccessDenied, dlg);
            }
            catch (Exception ex)
            {
                _parent.DisplayError(ex.Message, dlg);
            }
		}
		#endregion

		#region Ouvrir/Sauvegarder le SEFile
		/// <summary>
		/// Swaps _filename for the duration of Save, because Save writes to whatever _filename
		/// holds. Save catches its own exceptions and returns false, so the original name is put
		/// back after a failed save too.
		/// </summary>
		public bool SaveTmp(string tmpFilename)
		{
			string bckFilename = _filename;
			_filename = tmpFilename;
			bool result = Save();
			_filename = bckFilename;
			return result;
		}
		/// <summary>
		/// Same swap around SavePlayer, whose result is true even when writing failed, because
		/// SavePlayer returns true after showing its error.
		/// </summary>
		public bool SaveTmpPlayer(string tmpFilename, bool javascript)
		{
			string bckFilename = _filename;
			_filename = tmpFilename;
			bool result = SavePlayer(javascript);
			_filename = bckFilename;
			return result;
		}

		/// <summary>
		/// Save only the slide, background, music, transitions and objects needed by the slide for proper running inside the player
		/// </summary>
		/// <param name="tmpFilename"></param>
		/// <param name="slideIndex"></param>
		public void SaveTmpOne(string tmpFilename, int slideIndex)
		{
			// The header repeats the full document's counts and ratio but forces loop and
			// wait-space to false, even though only the chunks this slide needs follow. Open reads
			// the counts only to skip them, so the mismatch does not affect loading. slideIndex
			// must index into _slides; an out-of-range value throws inside the try and is shown as
			// an error.
			int version = CURRENT_FILE_VERSION;
            try
            {
                // FileMode.Create truncates any earlier temporary file. Disposing the BinaryWriter
                // at the end of the using block also closes this stream.
                FileStream fs = new FileStream(tmpFilename, FileMode.Create);
                using (BinaryWriter bw = new BinaryWriter(fs))
                {
                    WriteString(bw, "SE-FILE");
                    WriteInt(bw, CURRENT_FILE_VERSION);
                    WriteBool(bw, false); // IS_LOOP

					WriteBool(bw, false); // WAIT SPACE AT START
                    WriteFloat(bw, _ratio);
                    WriteInt(bw, Slides.Count);
                    WriteInt(bw, Backgrounds.Count);
                    WriteInt(bw, Transitions.Count);
                    WriteInt(bw, Musics.Count);
                    WriteInt(bw, Objects.Count);
					WriteString(bw, Environment.MachineName);

					// Objects point to their slide through SlideID, so this picks every object
					// placed on the chosen slide.
					foreach (SEObject o in _objects)
					{
						if (o.SlideID == _slides[slideIndex].ID)
						{
							SaveObject(bw, o, version);
						}
					}

					foreach (SEBackground b in _backgrounds)
					{
						// Only the background whose ID equals the slide's BackgroundID is written.
						if (b.ID == _slides[slideIndex].BackgroundID)
						{
							SaveBackground(bw, b, version);
						}
					}

					// -----------------------------------------

					// Ecrire la musique precedente du stream, seulement si elle n'a pas ete coupee
					//          et avec le temps calcule en fonction de la derniere slide
					int totalTime = 0, slideDuration;
					SEMusic musique = null;
					// Walks back from the previous slide, adding each slide's Duration (except
					// -1), until it meets a slide that has music. A music in cut mode ends the
					// search without writing anything. Otherwise the music is written once, with
					// StartTime set to the sum and SlideId set to -1; then SlideId is restored and
					// StartTime is set to 0. Example: slides 0 and 1 last 5000 and 3000, music
					// sits on slide 0, and slideIndex is 2: the total goes 3000, then 8000, and
					// the music is written with StartTime 8000.
					if (slideIndex > 0)
					{
						for (int i = slideIndex - 1; i >= 0; i--)
						{
							musique = getMusic(Slides[i].ID);

							slideDuration = _slides[i].Duration;
							if (slideDuration > -1)
								totalTime += slideDuration;

							if (musique != null)
							{
								if (musique.Mode == 2) // MUSIC_CUT
								{
									break;
								}
								else
								{
									musique.StartTime = totalTime;
									int slideID = musique.SlideId;
									musique.SlideId = -1; // ignore the current slide for the next SaveMusic call
									SaveMusic(bw, musique);
									musique.SlideId = slideID;
									musique.StartTime = 0;
									break;
								}
							}
						}
					}

					// The slide's own music follows any carried-over one, so two music chunks are
					// written when both exist.
					musique = getMusic(Slides[slideIndex].ID);
					if (musique != null)
					{
						SaveMusic(bw, musique);
					}

					foreach (SETransition t in _transitions)
					{
						// Each transition is tested once, so a transition that is both the start
						// and the end of the slide is written only once.
						if (t.ID == _slides[slideIndex].StartTransitionID || t.ID == _slides[slideIndex].EndTransitionID)
						{
							SaveTransition(bw, t);
						}
					}

					SaveSlide(bw, _slides[slideIndex]);
				}

			}
            catch (Exception ex)
            {
				_parent.DisplayError(ex.Message);
            }
		}

		/// <summary>
		/// Save only the slide, background, music, transitions and objects needed by a section starting at slideIndex for proper running inside the player
		/// </summary>
		/// <param name="tmpFilename"></param>
		/// <param name="slideIndex"></param>
		public void SaveTmpPreview(string tmpFilename, int slideIndex)
		{
			// Works like SaveTmpOne, but over every slide from slideIndex to the end, with one
			// pass per chunk kind. A background or transition used by several of those slides is
			// written once per slide that names it, and Open adds a list entry for every chunk it
			// reads.
			int version = CURRENT_FILE_VERSION;
			try
			{
				FileStream fs = new FileStream(tmpFilename, FileMode.Create);
				using (BinaryWriter bw = new BinaryWriter(fs))
				{
					WriteString(bw, "SE-FILE");
					WriteInt(bw, CURRENT_FILE_VERSION);
					WriteBool(bw, false); // IS_LOOP

					WriteBool(bw, false); // WAIT SPACE AT START
					WriteFloat(bw, _ratio);
					WriteInt(bw, Slides.Count);
					WriteInt(bw, Backgrounds.Count);
					WriteInt(bw, Transitions.Count);
					WriteInt(bw, Musics.Count);
					WriteInt(bw, Objects.Count);
					WriteString(bw, Environment.MachineName);

					for (int sIndex = slideIndex; sIndex < _slides.Count; sIndex++)
					{
						foreach (SEObject o in _objects)
						{
							if (o.SlideID == _slides[sIndex].ID)
							{
								SaveObject(bw, o, version);
							}
						}
					}
					for (int sIndex = slideIndex; sIndex < _slides.Count; sIndex++)
					{
						foreach (SEBackground b in _backgrounds)
						{
							if (b.ID == _slides[sIndex].BackgroundID)
							{
								SaveBackground(bw, b, version);
							}
						}
					}

					// -----------------------------------------

					// Ecrire la musique precedente du stream, seulement si elle n'a pas ete coupee
					//          et avec le temps calcule en fonction de la derniere slide
					int totalTime = 0, slideDuration;
					SEMusic musique = null;
					if (slideIndex > 0)
					{
						for (int i = slideIndex - 1; i >= 0; i--)
						{
							musique = getMusic(Slides[i].ID);

							slideDuration = _slides[i].Duration;
							if (slideDuration > -1)
								totalTime += slideDuration;

							if (musique != null)
							{
								if (musique.Mode == 2) // MUSIC_CUT
								{
									break;
								}
								else
								{
									musique.StartTime = totalTime;
									int slideID = musique.SlideId;
									musique.SlideId = -1; // ignore the current slide for the next SaveMusic call
									SaveMusic(bw, musique);
									musique.SlideId = slideID;
									musique.StartTime = 0;
									break;
								}
							}
						}
					}

					// Each slide from slideIndex on contributes its own music through getMusic,
					// which returns only the first music bound to that slide ID.
					for (int sIndex = slideIndex; sIndex < _slides.Count; sIndex++)
					{
						musique = getMusic(Slides[sIndex].ID);
						if (musique != null)
						{
							SaveMusic(bw, musique);
						}
					}

					// Correction 08/2011 : l'ordre est important !  On ecrit la musique avant les transitions/slides

					for (int sIndex = slideIndex; sIndex < _slides.Count; sIndex++)
					{
						foreach (SETransition t in _transitions)
						{
							if (t.ID == _slides[sIndex].StartTransitionID || t.ID == _slides[sIndex].EndTransitionID)
							{
								SaveTransition(bw, t);
							}
						}
					}

					for (int sIndex = slideIndex; sIndex < _slides.Count; sIndex++)
					{
						SaveSlide(bw, _slides[sIndex]);
					}
				}

			}
			catch (Exception ex)
			{
				_parent.DisplayError(ex.Message);
			}
		}

		/// <summary>
		/// Chunks are written as musics, objects, backgrounds, transitions, slides. Open dispatches
		/// on each chunk tag, so it does not depend on this order. The method returns false when
		/// an exception was caught and shown.
		/// </summary>
		public bool Save()
		{
			// A full save writes every list as it stands, and the header flags come from the
			// document rather than the fixed false values used by the temporary writers.
			try
			{
				FileStream fs = new FileStream(_filename, FileMode.Create);
				using (BinaryWriter bw = new BinaryWriter(fs))
				{
					WriteString(bw, "SE-FILE");					// file description
					WriteInt(bw, CURRENT_FILE_VERSION);			// version
					WriteBool(bw, _isLoop);						// Is Loop ?

					WriteBool(bw, _waitSpaceAtStart);			// Wait Space at Demo Start

					WriteFloat(bw, _ratio);						// Ratio

					WriteInt(bw, Slides.Count);					// Number of slides
					WriteInt(bw, Backgrounds.Count);			// Number of backgrounds
					WriteInt(bw, Transitions.Count);			// Number of transitions
					WriteInt(bw, Musics.Count);					// Number of musics
					WriteInt(bw, Objects.Count);				// Number of objects
					WriteString(bw, Environment.MachineName);	// Name of computer

					foreach (SEMusic m in _musics)
					{
						// Every music's StartTime is set to 0 in memory before writing, so a full
						// save stores 0 and also overwrites the value held by the document.
						m.StartTime = 0;
						SaveMusic(bw, m);
					}

					foreach (SEObject o in _objects)
					{
						SaveObject(bw, o, CURRENT_FILE_VERSION);
					}

					foreach (SEBackground b in _backgrounds)
					{
						SaveBackground(bw, b, CURRENT_FILE_VERSION);
					}

					foreach (SETransition t in _transitions)
					{
						SaveTransition(bw, t);
					}

					int count = 0;
					foreach (SESlide s in _slides)
					{
						SaveSlide(bw, s);
						count++;
						// The count is checked after writing, so the sixth slide chunk is already
						// in the stream when the resource error appears. The method then returns
						// false, and the using block closes the file as it stands. With exactly 5
						// slides the count ends at 5 and the save completes.
						if (count > 5)
						{
							MainForm.DisplayError(Properties.Resources.DemoVersionNoMoreThan3Slides_1, Properties.Resources.DemoVersionNoMoreThan3Slides_2);
							return false;
						}
					}

					bw.Close();
				}

				fs.Close();

			}
			catch (Exception ex)
			{
				_parent.DisplayError(ex.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// The output is the DumpToString text as one length-prefixed string, then a record count,
		/// then that many records of name, byte length and raw bytes. Names come from
		/// GetPlayerOptimizedMediaList, and the bytes are read from the path at the same position
		/// in GetPlayerOptimizedMediaPathList, so both lists must have the same length and order.
		/// Returns true even after an error was shown.
		/// </summary>
		public bool SavePlayer(bool javascript)
		{
			List<string> pngAlreadyWrittenPath;
			List<string> pngAlreadyWritten;
			string path;
			bool alreadyWritten;

			// A media entry equal to the bare temporary folder path is treated like an empty one
			// and is not packed.
			String tmpPath = GeneralTool.GetTmpPath();
			try
			{
				FileStream fs = new FileStream(_filename, FileMode.Create);
				using (BinaryWriter bw = new BinaryWriter(fs))
				{
					WriteString(bw, DumpToString());

					// Compter le nombre de medias
					pngAlreadyWrittenPath = new List<string>();
					pngAlreadyWritten = new List<string>();

					foreach (SEObject o in _objects)
					{
						List<string> list = o.GetPlayerOptimizedMediaPathList();
						List<string> list2 = o.GetPlayerOptimizedMediaList();

                        int ii = 0;
						foreach (string str2 in list2)
						{
							path = list2[ii];
							if (path != "" && path != tmpPath)
							{
								alreadyWritten = false;
								// Duplicates are found by linear search on the player name, not
								// the disk path. If two objects both report "x.png", one record is
								// written, holding the first one's bytes.
								foreach (string png in pngAlreadyWrittenPath)
								{
									if (png == path)
									{
										alreadyWritten = true;
										break;
									}
								}

								if (alreadyWritten == false)
								{
									// v1.0.2.9 bug fix
									if (javascript == false && path.Contains("[JS]"))
									{ }
									else
									{
										pngAlreadyWrittenPath.Add(path);
										pngAlreadyWritten.Add(list[ii]);
									}
								}
							}
							ii++;
						}
					}

					foreach (SEBackground o in _backgrounds)
					{
						List<string> list = o.GetPlayerOptimizedMediaPathList();
						List<string> list2 = o.GetPlayerOptimizedMediaList();

                        int ii = 0;

						foreach (string str2 in list2)
						{
							path = list2[ii];
							if (path != "" && path != tmpPath)
							{
								alreadyWritten = false;
								foreach (string png in pngAlreadyWrittenPath)
								{
									if (png == path)
									{
										alreadyWritten = true;
										break;
									}
								}

								if (alreadyWritten == false)
								{
									// v1.0.2.9 bug fix
									if (javascript == false && path.Contains("[JS]"))
									{ }
									else
									{
										pngAlreadyWrittenPath.Add(path);
										pngAlreadyWritten.Add(list[ii]);
									}
								}
							}
							ii++;
						}
					}
					// The count written here always equals the number of records that follow,
					// because both come from the two lists built above. If DumpToString returned
					// an empty string, a zero-length string precedes it and the media still
					// follow.
					WriteInt(bw, pngAlreadyWrittenPath.Count);

					// Ecrire les medias PNG
					int index = 0;
					foreach (string zipPath in pngAlreadyWritten)
					{
						WriteString(bw, pngAlreadyWrittenPath[index]);

						// Each file is read whole into memory. A missing file throws, and the
						// catch below shows the error after part of the output has already been
						// written.
						byte[] data = System.IO.File.ReadAllBytes(zipPath);
						WriteInt(bw, data.Length);
						bw.Write(data);
						data = null;
						index++;
					}

					bw.Close();
				}

				fs.Close();

			}
			catch (Exception ex)
			{
				_parent.DisplayError(ex.Message);
			}

			return true;
		}

		/// <summary>
		/// Same output layout, but with no duplicate check and no "[JS]" filter: the first pass
		/// counts every kept entry, and the second writes them object by object, then background by
		/// background.
		/// </summary>
		public bool OLD_SavePlayer()
		{
			String tmpPath = GeneralTool.GetTmpPath();
			try
			{
				FileStream fs = new FileStream(_filename, FileMode.Create);
				using (BinaryWriter bw = new BinaryWriter(fs))
				{
					WriteString(bw, DumpToString());
					int nb = 0;

					// Compter le nombre de medias
					foreach (SEObject o in _objects)
					{
						List<string> list = o.GetPlayerOptimizedMediaList();

						int nb2 = 0;
						foreach (string str2 in list) {
							if(str2 != "" && str2 != tmpPath)
							{
								nb2++;
							}
						}
						nb += nb2;
					}

					foreach (SEBackground o in _backgrounds)
					{
						List<string> list = o.GetPlayerOptimizedMediaList();

						int nb2 = 0;
						foreach (string str2 in list)
						{
							if (str2 != "" && str2 != tmpPath)
							{
								nb2++;
							}
						}
						nb += nb2;
					}
					WriteInt(bw, nb);

					// Ecrire les medias PNG
					foreach (SEObject o in _objects)
					{
						List<string> list = o.GetPlayerOptimizedMediaPathList();
						List<string> list2 = o.GetPlayerOptimizedMediaList();

						int jj = 0;

						foreach (string str2 in list2)
						{
							if (str2 != "" && str2 != tmpPath)
							{
								string zipPath = list[jj];

								WriteString(bw, str2);

								byte[] data = System.IO.File.ReadAllBytes(zipPath);
								WriteInt(bw, data.Length);
								bw.Write(data);
								data = null;

								jj++;
							}
						}
					}
					foreach (SEBackground o in _backgrounds)
					{
						List<string> list = o.GetPlayerOptimizedMediaPathList();
						List<string> list2 = o.GetPlayerOptimizedMediaList();

						int jj = 0;

						foreach (string str2 in list2)
						{
							if (str2 != "" && str2 != tmpPath)
							{
								string zipPath = list[jj];

								WriteString(bw, str2);

								byte[] data = System.IO.File.ReadAllBytes(zipPath);
								WriteInt(bw, data.Length);
								bw.Write(data);
								data = null;

								jj++;
							}
						}
					}

					bw.Close();
				}

				fs.Close();

			}
			catch (Exception ex)
			{
				_parent.DisplayError(ex.Message);
			}

			return true;
		}

		/// <summary>
		/// Builds one pipe-separated string. The header holds loop, width, height, fps, click URL,
		/// click target and the background color as R, G, B and A. After it comes one "|O|", "|B|",
		/// "|T|" or "|S|" record per object, background, transition and slide; musics are not
		/// included. A new document's header reads "False|1024|768|30||0|0|0|0|255". Values come
		/// from ToString, so booleans appear as True/False and fps follows the current culture.
		/// </summary>
		public string DumpToString()
		{
			string s = "";
			s += _isLoop.ToString();
			s += "|" + _width.ToString() + "|" + _height.ToString() + "|" + _fps.ToString() + "|" + _clickUrl.ToString() + "|" + _clickTarget.ToString();
			s += "|" + _bgColor.R.ToString() + "|" + _bgColor.G.ToString() + "|" + _bgColor.B.ToString() + "|" + _bgColor.A.ToString();
			foreach (SEObject o in _objects)
				s = DumpToStringObject(s, o);
			foreach (SEBackground b in _backgrounds)
				s = DumpToStringBackground(s, b);
			foreach (SETransition t in _transitions)
				s = DumpToStringTransition(s, t);
			// After the sixth slide record, the resource error is shown and an empty string is
			// returned, dropping everything built so far.
			int count = 0;
			foreach (SESlide slide in _slides)
			{
				s = DumpToStringSlide(s, slide);
				count++;
				if (count > 5)
				{
					MainForm.DisplayError(Properties.Resources.DemoVersionNoMoreThan3Slides_1, Properties.Resources.DemoVersionNoMoreThan3Slides_2);
					return "";
				}
			}

			return s;
		}

		/// <summary>
		/// Acts on the status left by the last Open or OpenArchive: nothing for OK, the buy message
		/// when slide loading stopped early, the stored message text, the stored error pair, or the
		/// corrupted-file prompt. The status is not reset here, so a second call shows the same
		/// dialog again.
		/// </summary>
		public void DisplayOpenStatus()
		{
			if(_status == OpenStatus.STATUS_OK)
				return;

			if(_status == OpenStatus.STATUS_BUY)
			{
				MainForm.DisplayMessageBuy();
			}

			if(_status == OpenStatus.STATUS_MESSAGE)
			{
				MainForm.Instance().DisplayMessage(_statusInfo1);
			}
			if(_status == OpenStatus.STATUS_ERROR)
			{
				MainForm.DisplayError(_statusInfo1, _statusInfo2);
			}

            if(_status == OpenStatus.STATUS_CORRUPTED)
            {
                // An empty result means the user declined. Otherwise the chosen file is copied
                // over the archive and opened again, which can bring this dialog back. It is
                // opened through the window, so the slides and title show it.
                string result = LoadSefErrorDlg.Display(_filename);
                if(result != "")
                {
                    GeneralTool.CopyFileOverwrite(result, _filename);
                    _parent.OpenProject(_filename, false, 0);
                }
            }
		}

		/// <summary>
		/// Set by Open and OpenArchive and read by DisplayOpenStatus. _statusInfo1 and _statusInfo2
		/// carry the texts for the error and message cases.
		/// </summary>
		private enum OpenStatus {STATUS_OK, STATUS_BUY, STATUS_ERROR, STATUS_MESSAGE, STATUS_CORRUPTED};
		private OpenStatus  _status = OpenStatus.STATUS_OK;
		private string		_statusInfo1, _statusInfo2;

		/// <summary>
		/// Loads a .sef into this instance and replaces its contents. Because NewDocument runs
		/// first, bak holds the new-document resource name, so a rejected header leaves an empty
		/// new document rather than the previous file. Undo recording stays switched off until the
		/// end of the load, and problems are stored in _status for DisplayOpenStatus instead of
		/// being shown here.
		/// </summary>
		public void Open(string filename)
		{
			_status = OpenStatus.STATUS_OK;
			NewDocument();
			EnableSaveState(false);

			string bak = _filename;
			_filename = filename;
			int nbSlides = 0;
			bool stop = false;

			try
			{
				FileStream fs = new FileStream(filename, FileMode.Open);
				using (BinaryReader br = new BinaryReader(fs))
				{
					string fileTitle = ReadString(br);

					// The first string must be exactly "SE-FILE". On a mismatch the reader is
					// closed and the method returns before the transition-flag check and
					// ResetState at the end.
					if (fileTitle != "SE-FILE")
					{
						_statusInfo1 = Properties.Resources.ErrorNotASEFileDocument;
						_statusInfo2 = Properties.Resources.ErrorFile + filename;
						_status = OpenStatus.STATUS_ERROR;
						br.Close();
						_filename = bak;
						EnableSaveState(true);
						return;
					}

					int version = ReadInt(br);
					// Older versions are accepted, and their missing fields get defaults below;
					// only newer versions are refused.
					if (version > CURRENT_FILE_VERSION)
					{
						_statusInfo1 = Properties.Resources.ErrorWrongVersionDocument;
						_statusInfo2 = Properties.Resources.ErrorFile + filename;
						_status = OpenStatus.STATUS_ERROR;
						br.Close();
						_filename = bak;
						EnableSaveState(true);
						return;
					}

					_isLoop = ReadBool(br);

					if (version >= 4)
					{
						_waitSpaceAtStart = ReadBool(br);
					}
					else
					{
						_waitSpaceAtStart = false;
					}

					if (version >= 5)
					{
						_ratio = ReadFloat(br);
					}
					else
					{
						// Files before version 5 carry no ratio and load as -2, the fixed 4/3
						// ratio.
						_ratio = -2; // old first
					}

					if (version >= 8)
					{
						// These five integers are the item counts that Save writes. They are read
						// only to move past them and are never used to size or check the lists.
						int i = ReadInt(br);	// idSlides
						i = ReadInt(br);		// idBackgrounds
						i = ReadInt(br);		// idTransitions
						i = ReadInt(br);		// idMusics
						i = ReadInt(br);		// idObjects
						_lastMachineName = ReadString(br);
					}

					SEText2DObject.DisplayErrorOnce(true);

					// Reads tagged chunks until PeekChar reports the end of the stream or the
					// slide limit sets stop. Each Add method must read exactly the fields its Save
					// method wrote; otherwise the next tag is read from the wrong position.
					while (br.PeekChar() >= 0 && stop == false)
					{
						string type = ReadString(br);
						if (type == "[MUSIC]")
						{
							AddMusic(br, version);
						}
						else if (type == "[OBJECT]")
						{
							AddObject(br, version);
						}
						else if (type == "[BACKGROUND]")
						{
							AddBackground(br, version);
						}
						else if (type == "[TRANSITION]")
						{
							AddTransition(br);
						}
						else if (type == "[SLIDE]")
						{
							// Five slides are loaded (nbSlides 0 to 4). At the sixth slide tag the
							// status becomes STATUS_BUY and the loop ends without reading that
							// slide's fields, so every chunk after it is ignored.
							if (nbSlides > 4)
							{
								_status = OpenStatus.STATUS_BUY;
								stop = true;
							}
							if (stop == false)
							{
								AddSlide(br);
								nbSlides++;
							}
						}
						else
						{
							// An unknown tag aborts the load. NewDocument clears the partly built
							// document and resets the file name, and the tag text is kept for the
							// error message.
							_statusInfo1 = Properties.Resources.ErrorUnrecognizedChunk;
							_statusInfo2 = type;
							_status = OpenStatus.STATUS_ERROR;
							br.Close();
							NewDocument();
							EnableSaveState(true);
							return;
						}
					}

					SEText2DObject.DisplayErrorOnce(false);
					br.Close();

					// Before version 6, musics carried no slide ID and AddMusic leaves -1. Binding
					// the first music to the first slide lets getMusic find it there.
					if (version < 6)
					{
						if (_musics.Count > 0 && _slides.Count > 0)
							_musics[0].SlideId = _slides[0].ID;
					}
				}

			}
			catch (Exception ex)
			{
				// Any exception ends up here: the InvalidDataException from ReadString, a
				// truncated stream, or an unknown object type. Items read so far stay loaded, and
				// the message is shown later by DisplayOpenStatus.
				_statusInfo1 = ex.Message;
				_statusInfo2 = "";
				_status = OpenStatus.STATUS_ERROR;
			}

			// Runs after both normal and failed loads, though not after the early returns. Every
			// slide's start and end transition IDs must exist in the loaded list: getTransition
			// returns null for a missing one, and the flag assignment then throws outside the try.
			CheckAndCleanTransitionFlags();
			ResetState();
			EnableSaveState(true);
		}




		/// <summary>
		/// The version argument is ignored; both overloads read the same layout.
		/// </summary>
		public string ReadString(BinaryReader br, int version)
		{
			return ReadString(br);
		}
		/// <summary>
		/// A string is stored as a four-byte length followed by one byte per character, and each
		/// byte becomes a char of the same value. Text therefore round-trips only for characters up
		/// to 255, since WriteString keeps the low byte of each char. A negative length, or one
		/// longer than what is left in a seekable stream, throws InvalidDataException, which Open
		/// turns into an error status.
		/// </summary>
		public string ReadString(BinaryReader br)
		{
			int size = ReadInt(br);
			if (size < 0)
				throw new InvalidDataException("Invalid string length: " + size);
			Stream stream = br.BaseStream;
			if (stream.CanSeek && size > stream.Length - stream.Position)
				throw new InvalidDataException("String length exceeds remaining data: " + size);
			byte[] data = new byte[size];
			string s = "";
			br.Read(data, 0, size);
			for (int i = 0; i < size; i++)
				s += (char)data[i];
			return s;
		}
		public int ReadInt(BinaryReader br)
		{
			int n = br.ReadInt32();
			return n;
		}

		/// <summary>
		/// Floats are stored as the integer of the value times 1000 and divided back here, so three
		/// decimals survive. 16/9 is written as 1777 and read as 1.777; -1 is written as -1000 and
		/// read as exactly -1.
		/// </summary>
		public float ReadFloat(BinaryReader br)
		{
			int n = br.ReadInt32();
			float f = (float)n / 1000;
			return f;
		}

		/// <summary>
		/// Any non-zero integer reads as true, while WriteBool only ever writes 1 or 0.
		/// </summary>
		public bool ReadBool(BinaryReader br)
		{
			int n = ReadInt(br);
			if (n == 0)
				return false;
			return true;
		}



		public void WriteString(BinaryWriter bw, string str, int version)
		{
			WriteString(bw, str);
		}
		public void WriteString(BinaryWriter bw, string str)
		{
			char[] map = str.ToCharArray();
			// The length written is the number of chars, which matches the bytes that follow
			// because each char becomes exactly one byte.
			WriteInt(bw, map.Length);
			for (int i = 0; i < map.Length; i++)
				bw.Write((byte)map[i]);
		}
		public void WriteInt(BinaryWriter bw, int n)
		{
			bw.Write(n);
		}
		/// <summary>
		/// The cast truncates toward zero, so 1.7779 is stored as 1777, not 1778.
		/// </summary>
		public void WriteFloat(BinaryWriter bw, float n)
		{
			int x = (int)(n * 1000);
			bw.Write(x);
		}
		public void WriteBool(BinaryWriter bw, bool n)
		{
			if (n)
				WriteInt(bw, 1);
			else
				WriteInt(bw, 0);
		}



		#region Music
		/// <summary>
		/// Fields are read in SaveMusic's order: ID, version, file name, mode, enabled flag and
		/// start time, then from version 6 the slide ID and both fade flags. Older files get slide
		/// ID -1 and no fades. The enabled flag is true only for exactly 1, unlike ReadBool.
		/// </summary>
		private void AddMusic(BinaryReader br, int version)
		{
			int id, ver, mode, startTime;
			bool enabled;
			string filename;

			id = ReadInt(br);
			ver = ReadInt(br);
			filename = ReadString(br);
			mode = ReadInt(br);
			enabled = false;
			if (ReadInt(br) == 1)
				enabled = true;
			startTime = ReadInt(br);

			int slideId = -1;
			bool fadeIn = false, fadeOut = false;

			if (version >= 6)
			{
				slideId = ReadInt(br);
				fadeIn = ReadBool(br);
				fadeOut = ReadBool(br);
			}

			SEMusic m = new SEMusic(id, ver);
			m.Filename = filename;
			m.Mode = mode;
			m.Enabled = enabled;
			m.StartTime = startTime;
			m.SlideId = slideId;
			m.FadeIn = fadeIn;
			m.FadeOut = fadeOut;

			_musics.Add(m);
		}

		/// <summary>
		/// Only the file name without its folder is stored, so loading gives back a bare name. The
		/// version-6 fields are always written, since every file is saved as CURRENT_FILE_VERSION.
		/// </summary>
		private void SaveMusic(BinaryWriter bw, SEMusic m)
		{
			WriteString(bw, "[MUSIC]");
			WriteInt(bw, m.ID);
			WriteInt(bw, m.Version);
			WriteString(bw, m.getFilenameWithoutPath());
			WriteInt(bw, m.Mode);
			if (m.Enabled)
				WriteInt(bw, 1);
			else
				WriteInt(bw, 0);
			WriteInt(bw, m.StartTime);

			WriteInt(bw, m.SlideId);
			WriteBool(bw, m.FadeIn);
			WriteBool(bw, m.FadeOut);
		}

		#endregion


		/// <summary>
		/// The read order matches SaveObject field for field. Fields added in later versions are
		/// read only when the file is new enough: z-order after version 1, angle after 2, the sound
		/// flag from 8 and effect parameters from 9; otherwise defaults are used. HasSoundInt stays
		/// -1 for files before version 8 instead of 0 or 1.
		/// </summary>
		private void AddObject(BinaryReader br, int version)
		{
			int id, slideID, duration, startOffset, typeID, ver, angle;
			SEObject.TEffect tEffectInAnimation = new SEObject.TEffect();
			SEObject.TEffect tEffectOut = new SEObject.TEffect();
			SEObject.TEffect tEffectAnimation = new SEObject.TEffect();
			SEObject.TClick tEffectClick = new SEObject.TClick();
			int IDInAnimation, IDOut, AIDAnimation;
			float scale;
			int x, y;
			string name;
			int zorder;
			string param;

			id = ReadInt(br);
			name = ReadString(br);
			slideID = ReadInt(br);
			typeID = ReadInt(br);
			ver = ReadInt(br); // new !!!!!
			startOffset = ReadInt(br);
			duration = ReadInt(br);
			IDInAnimation = ReadInt(br);
			IDOut = ReadInt(br);
			param = ReadString(br, version);
			// Scale is stored in thousandths, like WriteFloat: 1500 reads back as 1.5.
			scale = (float)ReadInt(br) / 1000;
			x = ReadInt(br);
			y = ReadInt(br);
			AIDAnimation = ReadInt(br);

			zorder = 0;

			if (version > 1)
				zorder = ReadInt(br);
			angle = 0;
			if (version > 2)
				angle = ReadInt(br);

			if (version < 3 && typeID == SEObjectTypes.TYPE_TEXT2D) // OLD objects : scale changed since version 1.0.3.5
				scale *= 0.7f;

			int hasSound = -1;
			if (version >= 8)
			{
				bool sdd = ReadBool(br);
				if (sdd == true)
					hasSound = 1;
				else
					hasSound = 0;
			}

			tEffectInAnimation._type = IDInAnimation;
			tEffectOut._type = IDOut;
			tEffectAnimation._type = AIDAnimation;

			// Parameters Loading
			if (version >= 9)
			{
				tEffectInAnimation.Load(br);
				tEffectOut.Load(br);
				tEffectAnimation.Load(br);
				tEffectClick.Load(br);
			}

			SEObject o = null;
			bool oldText = false;

			// Only the six listed type IDs create an object. Any other leaves o null, the next
			// line throws, and Open's catch turns that into an error status.
			switch (typeID)
			{
				case SEObjectTypes.TYPE_TEXT2D: o = new SEText2DObject(id); break;
				case SEObjectTypes.TYPE_MOVIE: o = new SEMovieObject(id); break;
				case SEObjectTypes.TYPE_IMAGE: o = new SEImageObject(id); break;
				case SEObjectTypes.TYPE_TEXT3D: o = new SEText3DObject(id); break;
				case SEObjectTypes.TYPE_CUBE: o = new SECubeObject(id); break;
				case SEObjectTypes.TYPE_TEXTIMAGE: o = new SETextImageObject(id); break;
			}
			o.SlideID = slideID;
			o.TypeID = typeID;
			o.HasSoundInt = hasSound;
			o.Parameters = param;
			// For files before version 8, movie and image parameters are passed through their
			// type's TransformParameters before use.
			if (version < 8)
			{
				switch (typeID)
				{
					case SEObjectTypes.TYPE_MOVIE:
						o.Parameters = SEMovieObject.TransformParameters(param);
						break;
					case SEObjectTypes.TYPE_IMAGE:
						o.Parameters = SEImageObject.TransformParameters(param);
						break;
				}
			}
			if (version < 9)
			{
				// Images from files before version 9 get an opacity of 100.
				if (o is SEImageObject)
					(o as SEImageObject).Opacity = 100;
			}
			o.StartOffset = startOffset;
			o.Duration = duration;
			o.StartEffect = tEffectInAnimation;
			o.EndEffect = tEffectOut;
			o.ClickTarget = tEffectClick;
			o.Name = name;
			if (oldText)
				o.Scale = 1;
			else
				o.Scale = scale;
			o.X = x;
			o.Y = y;
			o.AnimEffect = tEffectAnimation;
			o.ZOrder = zorder;
			o.Angle = angle;

			_objects.Add(o);
		}

		/// <summary>
		/// Always writes the latest layout. The version argument only reaches the WriteString
		/// overload, which ignores it. The four effect parameter blocks go last, in the order
		/// AddObject loads them.
		/// </summary>
		private void SaveObject(BinaryWriter bw, SEObject o, int version)
		{
			WriteString(bw, "[OBJECT]");
			WriteInt(bw, o.ID);
			WriteString(bw, o.Name);
			WriteInt(bw, o.SlideID);
			WriteInt(bw, o.TypeID);
			WriteInt(bw, o.Version);
			WriteInt(bw, o.StartOffset);
			WriteInt(bw, o.Duration);
			WriteInt(bw, o.StartEffect._type);
			WriteInt(bw, o.EndEffect._type);
			WriteString(bw, o.Parameters, version);
			WriteInt(bw, (int)(o.Scale * 1000));
			WriteInt(bw, o.X);
			WriteInt(bw, o.Y);
			WriteInt(bw, o.AnimEffect._type);
			WriteInt(bw, o.ZOrder);
			WriteInt(bw, o.Angle);
			// The bool HasSound property is written here, not the three-state HasSoundInt.
			WriteBool(bw, o.HasSound); // hasSound since v8
			
			o.StartEffect.Save(bw);
			o.EndEffect.Save(bw);
			o.AnimEffect.Save(bw);
			o.ClickTarget.Save(bw);
		}

		/// <summary>
		/// Appends one "|O|" record: ID, slide ID, type, start offset, duration, start effect, end
		/// effect, player parameters, scale in thousandths, X, Y, animation effect, z-order, angle
		/// and click target. Effects are rendered with the text image's color, or with
		/// Color.Transparent for every other type.
		/// </summary>
		private string DumpToStringObject(string s, SEObject o)
		{
			Color color = Color.Transparent;
			if (o is SETextImageObject)
			{
				color = (o as SETextImageObject).Color;
			}

			s += "|O|";
			s += o.ID.ToString() + "|";
			s += o.SlideID.ToString() + "|";
			s += o.TypeID.ToString() + "|";
			s += o.StartOffset.ToString() + "|";
			s += o.Duration.ToString() + "|";

			s += o.StartEffect.ToString(color) + "|";
			s += o.EndEffect.ToString(color) + "|";
			s += o.ParametersForPlayer.ToString() + "|";

			s += ((int)(o.Scale * 1000)).ToString() + "|";
			s += o.X.ToString() + "|";
			s += o.Y.ToString() + "|";
			s += o.AnimEffect.ToString(color) + "|";
			s += o.ZOrder.ToString() + "|";
			s += o.Angle.ToString() + "|";

			s += o.ClickTarget.ToString();

			return s;
		}

		/// <summary>
		/// tdp and kt are the time and key transition flags, read in the order SaveSlide writes
		/// them: TimeTransition, then KeyTransition.
		/// </summary>
		private void AddSlide(BinaryReader br)
		{
			int id, bgID, stID, enID, duration;
			string name, icon;
			bool tdp, kt;
			id = ReadInt(br);
			name = ReadString(br);
			icon = ReadString(br);
			bgID = ReadInt(br);
			stID = ReadInt(br);
			enID = ReadInt(br);
			duration = ReadInt(br);
			tdp = ReadBool(br);
			kt = ReadBool(br);

			SESlide slide = new SESlide(id);
			slide.BackgroundID = bgID;
			slide.StartTransitionID = stID;
			slide.EndTransitionID = enID;
			slide.Duration = duration;
			slide.Icon = icon;
			// A name without "_" is replaced by the current tick count, "_" and the slide ID,
			// giving "<ticks>_3" for slide 3. This is the same form DuplicateSlide uses.
			if (!name.Contains("_"))
				name = DateTime.Now.Ticks.ToString() + "_" + id.ToString();
			slide.Name = name;
			slide.KeyTransition = kt;
			slide.TimeTransition = tdp;
			_slides.Add(slide);
		}

		private void SaveSlide(BinaryWriter bw,  SESlide s)
		{
			WriteString(bw, "[SLIDE]");
			WriteInt(bw, s.ID);
			WriteString(bw, s.Name);
			WriteString(bw, s.Icon);
			WriteInt(bw, s.BackgroundID);
			WriteInt(bw, s.StartTransitionID);
			WriteInt(bw, s.EndTransitionID);
			WriteInt(bw, s.Duration);
			WriteBool(bw, s.TimeTransition);
			WriteBool(bw, s.KeyTransition);
		}

		private string DumpToStringSlide(string s, SESlide sl)
		{
			s += "|S|";
			s += sl.ID.ToString() + "|";
			s += sl.BackgroundID.ToString() + "|";
			s += sl.StartTransitionID.ToString() + "|";
			s += sl.EndTransitionID.ToString() + "|";
			s += sl.Duration.ToString() + "|";
			s += sl.TimeTransition.ToString() + "|";
			s += sl.KeyTransition.ToString();
			return s;
		}

		/// <summary>
		/// The sound flag sits between the version and the parameters only from file version 8 on.
		/// </summary>
		private void AddBackground(BinaryReader br, int version_file)
		{
			int id, t, ver;
			string param;
			bool hasSound = false;

			id = ReadInt(br);
			t = ReadInt(br);
			ver = ReadInt(br);
			if (version_file >= 8)
				hasSound = ReadBool(br);
			param = ReadString(br, version_file);

			SEBackground b = new SEBackground(id, ver);
			b.TypeID = t;
			b.Parameters = param;
			b.HasSound = hasSound;

			_backgrounds.Add(b);
		}

		/// <summary>
		/// A type that BaseBackground reports as unavailable is stored as type 0, version 0, no
		/// sound and empty parameters. The ID is kept, so the slide's BackgroundID still finds it,
		/// and the field order matches what AddBackground reads for version 8 and later.
		/// </summary>
		private void SaveBackground(BinaryWriter bw, SEBackground b, int version)
		{
			WriteString(bw, "[BACKGROUND]");
			WriteInt(bw, b.ID);

			if (!BaseBackground.IsAvailable(b.TypeID))
			{
				WriteInt(bw, 0);
				WriteInt(bw, 0);
				WriteBool(bw, false);
				WriteString(bw, "");
				return;
			}
			
			WriteInt(bw, b.TypeID);
			WriteInt(bw, b.Version);
			WriteBool(bw, b.HasSound);
			WriteString(bw, b.Parameters, version);
		}

		/// <summary>
		/// Example records: background 7 of type 3 with parameters "p" gives "|B|7|3|p". An
		/// unavailable one gives "|B|7|0|", with no parameter field.
		/// </summary>
		private string DumpToStringBackground(string s, SEBackground b)
		{
			s += "|B|";
			s += b.ID.ToString() + "|";
			if (!BaseBackground.IsAvailable(b.TypeID))
			{
				s += "0|";
				return s;
			}

			s += b.TypeID.ToString() + "|";
			s += b.Parameters.ToString();
			return s;
		}

		/// <summary>
		/// This layout has no version-dependent fields: ID, type, version, parameters, duration,
		/// then the start flag.
		/// </summary>
		private void AddTransition(BinaryReader br)
		{
			int id, t, d, ver;
			string param;
			bool isStart;

			id = ReadInt(br);
			t = ReadInt(br);
			ver = ReadInt(br);
			param = ReadString(br);
			d = ReadInt(br);
			isStart = ReadBool(br);

			SETransition tr = new SETransition(id, ver);
			tr.TypeID = t;
			tr.Parameters = param;
			tr.Duration = d;
			tr.IsStart = isStart;

			_transitions.Add(tr);
		}

		/// <summary>
		/// An unavailable type is stored as type 0, version 1, empty parameters and duration 0. The
		/// ID and the start flag are kept.
		/// </summary>
		private void SaveTransition(BinaryWriter bw, SETransition t)
		{
			WriteString(bw, "[TRANSITION]");
			WriteInt(bw, t.ID);
			if (!BaseTransition.IsAvailable(t.TypeID))
			{
				WriteInt(bw, 0);
				WriteInt(bw, 1);
				WriteString(bw, "");
				WriteInt(bw, 0);
			}
			else
			{
				WriteInt(bw, t.TypeID);
				WriteInt(bw, t.Version);
				WriteString(bw, t.Parameters);
				WriteInt(bw, t.Duration);
			}
			WriteBool(bw, t.IsStart);
		}

		/// <summary>
		/// Example: an unavailable transition 4 that starts a slide gives "|T|4|0||0|True".
		/// Available ones carry the type, parameters and duration in those three fields.
		/// </summary>
		private string DumpToStringTransition(string s, SETransition t)
		{
			s += "|T|";
			s += t.ID.ToString() + "|";
			if (!BaseTransition.IsAvailable(t.TypeID))
			{
				s += "0||0|";
			}
			else
			{ 
				s += t.TypeID.ToString() + "|";
				s += t.Parameters.ToString() + "|";
				s += t.Duration.ToString() + "|";
			}
			s += t.IsStart.ToString();
			return s;
		}
		#endregion

		#region Select New ID
		/// <summary>
		/// Returns the smallest non-negative ID no slide uses. The outer loop only limits the
		/// search to Count tries: if IDs 0 to Count-1 are all taken, Count itself must be free. IDs
		/// {0,1,3} give 2, and an empty list gives 0. Backgrounds, musics and transitions use the
		/// same scheme below.
		/// </summary>
		public int GetNextFreeSlideID()
		{
			int id = 0;
			bool yetUsed;
			foreach (SESlide s in _slides)
			{
				yetUsed = false;
				foreach (SESlide s2 in _slides)
				{
					if (s2.ID == id)
					{
						yetUsed = true;
						break;
					}
				}

				if (yetUsed == false)
					return id;
				else
					id++;
			}
			return id;
		}

		/// <summary>
		/// Starts at 0, so an empty list and a list holding only ID 0 both return 0, and negative
		/// IDs are never reported. Merge adds 1 to each of these highest values to shift incoming
		/// IDs.
		/// </summary>
		public int GetHighestSlideID()
		{
			int currentID = 0;
			foreach (SESlide s in _slides)
			{
				if (s.ID > currentID)
				{
					currentID = s.ID;
				}
			}
			return currentID;
		}

		/// <summary>
		/// Unlike the other kinds, objects get the highest ID plus one: {2,5} gives 6, and an empty
		/// list gives 1. Gaps below the highest ID are not reused.
		/// </summary>
		public int GetNextFreeObjectID()
		{
			return GetHighestObjectID() + 1;
		}

		public int GetHighestObjectID()
		{
			int currentID = 0;
			foreach (SEObject o in _objects)
			{
				if (o.ID > currentID)
				{
					currentID = o.ID;
				}
			}
			return currentID;
		}

		public int GetNextFreeBackgroundID()
		{
			int id = 0;
			bool yetUsed;
			foreach (SEBackground b in _backgrounds)
			{
				yetUsed = false;
				foreach (SEBackground b2 in _backgrounds)
				{
					if (b2.ID == id)
					{
						yetUsed = true;
						break;
					}
				}

				if (yetUsed == false)
					return id;
				else
					id++;
			}
			return id;
		}

		public int GetHighestBackgroundID()
		{
			int currentID = 0;
			foreach (SEBackground b in _backgrounds)
			{
				if (b.ID > currentID)
				{
					currentID = b.ID;
				}
			}
			return currentID;
		}

		public int GetNextFreeMusicID()
		{
			int id = 0;
			bool yetUsed;
			foreach (SEMusic m in _musics)
			{
				yetUsed = false;
				foreach (SEMusic m2 in _musics)
				{
					if (m2.ID == id)
					{
						yetUsed = true;
						break;
					}
				}

				if (yetUsed == false)
					return id;
				else
					id++;
			}
			return id;
		}

		public int GetHighestMusicID()
		{
			int currentID = 0;
			foreach (SEMusic m in _musics)
			{
				if (m.ID > currentID)
				{
					currentID = m.ID;
				}
			}
			return currentID;
		}

		public int GetNextFreeTransitionID()
		{
			int id = 0;
			bool yetUsed;
			foreach (SETransition t in _transitions)
			{
				yetUsed = false;
				foreach (SETransition t2 in _transitions)
				{
					if (t2.ID == id)
					{
						yetUsed = true;
						break;
					}
				}

				if (yetUsed == false)
					return id;
				else
					id++;
			}
			return id;
		}

		public int GetHighestTransitionID()
		{
			int currentID = 0;
			foreach (SETransition t in _transitions)
			{
				if (t.ID > currentID)
				{
					currentID = t.ID;
				}
			}
			return currentID;
		}
		#endregion

		#region Remove / Duplicate Slide
		/// <summary>
		/// Completly remove a slide from the current document
		/// </summary>
		/// <param name="index">Slide index to remove (NOT ID !)</param>
		public void RemoveSlide(int index)
		{
			// Each single removal inside a foreach is followed by break, because changing a List
			// while enumerating it makes the next step throw. For the same reason, objects and
			// transitions are gathered first and removed afterwards. Only the first matching
			// background and music are removed.
			SESlide sl = Slides[index];
			foreach (SEBackground b in this.Backgrounds)
			{
				if (b.ID == sl.BackgroundID)
				{
					this.Backgrounds.Remove(b);
					break;
				}
			}

			foreach (SEMusic m in this.Musics)
			{
				if (m.SlideId == sl.ID)
				{
					this.Musics.Remove(m);
					break;
				}
			}

			List<SEObject> toRemoveO = new List<SEObject>();
			foreach (SEObject o in this.Objects)
			{
				if (o.SlideID == sl.ID)
				{
					toRemoveO.Add(o);
				}
			}
			foreach (SEObject o in toRemoveO)
			{
				this.Objects.Remove(o);
			}

			List<SETransition> toRemoveT = new List<SETransition>();
			foreach (SETransition t in this.Transitions)
			{
				if (t.ID == sl.StartTransitionID || t.ID == sl.EndTransitionID)
				{
					toRemoveT.Add(t);
				}
			}
			foreach (SETransition t in toRemoveT)
			{
				this.Transitions.Remove(t);
			}
			// The slide itself is removed last, by position. index must be valid, or Slides[index]
			// at the top already throws.
			Slides.RemoveAt(index);
		}

		/// <summary>
		/// Completly duplicate a slide from the current document (a new SESlide with a new ID, a new background, a new transitions_, and cloned objects)
		/// </summary>
		/// <param name="index">Slide index to duplicate (NOT ID !)</param>
		/// <returns></returns>
		public bool DuplicateSlide(int index)
		{
			// Refused, with the resource error, when the document holds exactly five slides.
			if (Slides.Count == 5)
			{
				MainForm.DisplayError(Properties.Resources.DemoVersionNoMoreThan3Slides_1, Properties.Resources.DemoVersionNoMoreThan3Slides_2);
				return false;
			}

			// The copy starts with the original's background, transition and duration values, then
			// gets a fresh ID and a "<ticks>_<ID>" name. Inserting at index puts the copy in front
			// of the original, which moves to index+1.
			SESlide sl = Slides[index], newslide;
			newslide = new SESlide(sl);
			newslide.ID = GetNextFreeSlideID();
			DateTime now = DateTime.Now;
			newslide.Name = now.Ticks.ToString() + "_" + newslide.ID;

			Slides.Insert(index, newslide);
			foreach (SEBackground b in this.Backgrounds)
			{
				if (b.ID == sl.BackgroundID)
				{
					SEBackground newBg = new SEBackground(b);
					// Each cloned item gets a fresh ID from its allocator before it is added, and
					// the new slide's links are pointed at the clones, so the original's items are
					// not shared.
					newBg.ID = GetNextFreeBackgroundID();
					newslide.BackgroundID = newBg.ID;
					this.Backgrounds.Add(newBg);
					break;
				}
			}

			foreach (SEMusic m in Musics)
			{
				if (m.SlideId == sl.ID)
				{
					SEMusic newMusic = new SEMusic(m);
					newMusic.ID = GetNextFreeMusicID();
					newMusic.SlideId = newslide.ID;
					this.Musics.Add(newMusic);
					break;
				}
			}

			List<SEObject> toCloneO = new List<SEObject>();
			foreach (SEObject o in this.Objects)
			{
				if (o.SlideID == sl.ID)
				{
					toCloneO.Add(o);
				}
			}
			foreach (SEObject o in toCloneO)
			{
				SEObject newObj;
                newObj = o.cloneKeepID();
				// GetNextFreeObjectID is recomputed after each Add, so the clones get consecutive
				// IDs above the current highest: with highest 9 and three objects, they get 10, 11
				// and 12.
				newObj.ID = GetNextFreeObjectID();
				newObj.SlideID = newslide.ID;
				this.Objects.Add(newObj);
			}

			List<SETransition> toCloneT = new List<SETransition>();
			foreach (SETransition t in this.Transitions)
			{
				if (t.ID == sl.StartTransitionID || t.ID == sl.EndTransitionID)
				{
					toCloneT.Add(t);
				}
			}
			foreach (SETransition t in toCloneT)
			{
				SETransition newTrans;
				newTrans = new SETransition(t);
				newTrans.ID = GetNextFreeTransitionID();
				// IsStart on the cloned transition decides which link of the new slide it
				// replaces. This depends on the flags set by CheckAndCleanTransitionFlags at load.
				if (newTrans.IsStart)
					newslide.StartTransitionID = newTrans.ID;
				else
					newslide.EndTransitionID = newTrans.ID;
				this.Transitions.Add(newTrans);
			}
			return true;
		}
		#endregion

		#region Get Data using ID
		/// <summary>
		/// Return a background object searched by its ID. It will be deleted if document is renewed (IE: Undo() or Open or New)
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public SEBackground getBackground(int id)
		{
			// This and the lookups below do a linear scan and return the first match, or null when
			// no item has the ID.
			foreach (SEBackground b in this.Backgrounds)
			{
				if (b.ID == id)
				{
					return b;
				}
			}
			return null;
		}

		/// <summary>
		/// Return a transition object searched by its ID. It will be deleted if document is renewed (IE: Undo() or Open or New)
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public SETransition getTransition(int id)
		{
			foreach (SETransition t in this.Transitions)
			{
				if (t.ID == id)
				{
					return t;
				}
			}
			return null;
		}

		/// <summary>
		/// Return a slide by its ID. It will be deleted if document is renewed (IE: Undo() or Open or New)
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public SESlide getSlide(int id)
		{
			foreach (SESlide s in Slides)
			{
				if (s.ID == id)
				{
					return s;
				}
			}
			return null;
		}

		/// <summary>
		/// Return music for a slide 
		/// </summary>
		/// <param name="slideId"></param>
		/// <returns></returns>
		public SEMusic getMusic(int slideId)
		{
			// Matches on SlideId, not the music's own ID. When several musics sit on one slide,
			// only the first in list order is returned.
			foreach (SEMusic m in Musics)
			{
				if (m.SlideId == slideId)
				{
					return m;
				}
			}
			return null;
		}
		#endregion

		#region TOOLS
		/// <summary>
		/// Return total time of presentation (not counting objects, ONLY SLIDES AND TRANSITIONS)
		/// </summary>
		/// <returns></returns>
		public int getTotalTime()
		{
			// Adds each slide's Duration and its end transition's Duration, but returns 0 as soon
			// as any slide has TimeTransition false. Two timed slides of 5000 with 1000 end
			// transitions give 12000. Every slide's EndTransitionID must exist, since the
			// transition's Duration is read directly.
			int time = 0;
			int d;
			foreach (SESlide s in Slides)
			{
				if (s.TimeTransition == false)
					return 0;
				SETransition t = getTransition(s.EndTransitionID);
				d = s.Duration;
				time += d;
				d = t.Duration;
				time += d;
			}
			return time;
		}

		/// <summary>
		/// Returns the time accumulated before the slide with ID sid, using the same sums: with the
		/// slides above, the second slide starts at 6000. A non-timed slide before it gives 0, and
		/// an ID that is not found returns the full total.
		/// </summary>
		public int getStartTime(int sid)
		{
			int time = 0;
			int d;
			foreach (SESlide s in Slides)
			{
				if (sid == s.ID)
					return time;
				if (s.TimeTransition == false)
					return 0;
				SETransition t = getTransition(s.EndTransitionID);
				d = s.Duration;
				time += d;
				d = t.Duration;
				time += d;
			}
			return time;
		}
		#endregion

		#region Undo

		/// <summary>
		/// Static, so shared by every SEFile, including snapshots and the temporary document that
		/// Merge opens. Entries are full copies, oldest first, and only one redo step is kept.
		/// </summary>
		private static List<SEFile> _undoList = new List<SEFile>();
		private static SEFile _redoItem = null;
		/// <summary>
		/// Per instance: while false, SaveState records nothing. Open and Merge switch it off while
		/// they work.
		/// </summary>
		private bool _enableSaveState = true;

		/// <summary>
		/// These static helpers act on MainForm's current document, not on any particular instance.
		/// </summary>
		public static void SaveUndoState()
		{
			MainForm.Instance().getCurrentDoc().SaveState();
		}
		public static void ResetUndoState()
		{
			MainForm.Instance().getCurrentDoc().ResetState();
		}

		public static void FreezeUndoState()
		{
			MainForm.Instance().getCurrentDoc().EnableSaveState(false);
		}
		public static void UnfreezeUndoState()
		{
			MainForm.Instance().getCurrentDoc().EnableSaveState(true);
		}

		/// <summary>
		/// Pushes a copy of the document as it is now, so it must be called before a change for
		/// Undo to return to the earlier state. It drops the oldest entry once there are more than
		/// CURRENT_FILE_VERSION entries (the eleventh call removes the first), discards the redo
		/// step and marks the document modified.
		/// </summary>
		public void SaveState()
		{
			if (_enableSaveState)
			{
				// The copy goes through copyData, so it carries the same parent form and object
				// IDs as the live document.
				_undoList.Add(new SEFile(this));
				if (_undoList.Count > CURRENT_FILE_VERSION)
					_undoList.RemoveAt(0);
				_redoItem = null;
				MainForm.Instance().UpdateUndoRedo();

				Modified = true;
			}
		}

		public void EnableSaveState(bool enable)
		{
			_enableSaveState = enable;
		}

		/// <summary>
		/// The null check lets this run while no main form instance exists.
		/// </summary>
		public void ResetState()
		{
			_undoList.Clear();
			_redoItem = null;
			if (MainForm.Instance() != null)
			{
				MainForm.Instance().UpdateUndoRedo();
			}
		}

		/// <summary>
		/// The current state becomes the single redo item, then the newest snapshot is copied in
		/// and removed; the parent refreshes between these two steps. With an empty list, only the
		/// undo and redo display is refreshed.
		/// </summary>
		public void Undo()
		{
			if (_undoList.Count > 0)
			{
				_redoItem = new SEFile(this);
				// copyData overwrites this instance in place, so references held elsewhere to this
				// SEFile stay valid, but they now see the older lists.
				copyData(_undoList[_undoList.Count - 1]);
				_parent.UpdateAfterUndo();
				_undoList.RemoveAt(_undoList.Count - 1);
			}
			MainForm.Instance().UpdateUndoRedo();
		}

		/// <summary>
		/// Pushes the current state back onto the undo list before applying the redo copy, so Undo
		/// can step back again. This push skips the size cap that SaveState applies.
		/// </summary>
		public void Redo()
		{
			if (_redoItem != null)
			{
				_undoList.Add(new SEFile(this));
				copyData(_redoItem);
				_redoItem = null;
				_parent.UpdateAfterUndo();
			}
			MainForm.Instance().UpdateUndoRedo();
		}

		public bool canUndo()
		{
			return _undoList.Count > 0;
		}

		public bool canRedo()
		{
			return _redoItem != null;
		}
		#endregion

		#region DEBUG
		/// <summary>
		/// Dump the full contents of the file (for DEBUG purpose)
		/// </summary>
		/// <returns>A string with the contents</returns>
		public string Dump()
		{
			// The undo size shown comes from the shared static list, not from anything owned by
			// this instance.
			string text = "";
			text += "SEFile Dump\n";
			text += "Filename: " + _filename + "\n";
			text += (_isLoop ? "Is Loop: TRUE\n" : "Is Loop: FALSE\n");
			text += (_isModified ? "Is Modified: TRUE\n" : "Is Modified: FALSE\n");
			text += (_waitSpaceAtStart ? "Wait Space at start: TRUE\n" : "Wait Space at start: FALSE\n");
			text += "Ratio: " + _ratio + "\n";
			text += "Undo list size: " + _undoList.Count + "\n";

			text += "=====================\n";
			text += "SLIDES\n";
			text += "number: " + _slides.Count + "\n";
			text += "=====================\n";
			foreach (SESlide s in _slides)
			{
				text += s.Dump();
				text += "---------------------\n";
			}

			text += "=====================\n";
			text += "MUSICS\n";
			text += "number: " + _musics.Count + "\n";
			text += "=====================\n";
			foreach (SEMusic m in _musics)
			{
				text += m.Dump();
				text += "---------------------\n";
			}

			text += "=====================\n";
			text += "BACKGROUNDS\n";
			text += "number: " + _backgrounds.Count + "\n";
			text += "=====================\n";
			foreach (SEBackground b in _backgrounds)
			{
				text += b.Dump();
				text += "---------------------\n";
			}

			text += "=====================\n";
			text += "TRANSITIONS\n";
			text += "number: " + _transitions.Count + "\n";
			text += "=====================\n";
			foreach (SETransition t in _transitions)
			{
				text += t.Dump();
				text += "---------------------\n";
			}

			text += "=====================\n";
			text += "OBJECTS\n";
			text += "number: " + _objects.Count + "\n";
			text += "=====================\n";
			foreach (SEObject o in _objects)
			{
				text += o.Dump();
				text += "---------------------\n";
			}
			return text;
		}
		#endregion

		#region Type Click Order
		/// <summary>
		/// Click-started objects hold their click number as a negative StartOffset, which
		/// UpdateClickOrder reads back as -StartOffset. This returns one below the lowest offset on
		/// obj's slide in the current document, ignoring obj itself: others at -1 and -3 give -4,
		/// and no others give -1.
		/// </summary>
		public static int GetNextClickOrder(SEObject obj)
		{
			int minClick = 0;
			foreach (SEObject o in MainForm.Instance().getCurrentDoc().Objects)
			{
				if (o.SlideID == obj.SlideID && !obj.Equals(o))
				{
					if (o.StartOffset < 0)
					{
						if (o.StartOffset < minClick)
							minClick = o.StartOffset;
					}
				}
			}
			return minClick - 1;
		}

		/// <summary>
		/// This method update the last lavel for objects that has a click
		/// </summary>
		/// <param name="obj">The current object</param>
		/// <param name="lastOrder">It's the old label.  Typically, use obj.ExportedLastOrderClickLabel.  Use -1 if the object had no click started offset</param>
		public static void UpdateClickOrder(SEObject obj, int lastOrder)
		{
			// Nothing happens unless lastOrder is negative, meaning obj was click-started before
			// the change; the first test is covered by the second.
			if (obj.StartOffset >= 0 && lastOrder >= 0)
				return;

			if (lastOrder >= 0)
				return;

			int newOrder = -obj.StartOffset;
			if (newOrder == -lastOrder)
				return;

			// Other click-started objects on the same slide are renumbered. If obj left click mode
			// (old -2), others at -1 and -3 become -1 and -2. If obj moved from click 1 to 3,
			// those at 2 and 3 become 1 and 2. If it moved from 3 to 1, those at 1 and 2 become 2
			// and 3.
			foreach (SEObject o in MainForm.Instance().getCurrentDoc().Objects)
			{
				if (o.SlideID == obj.SlideID && !obj.Equals(o))
				{
					if (o.StartOffset < 0)
					{
						if (obj.StartOffset >= 0)
						{
							if (-o.StartOffset >= -lastOrder)
								o.StartOffset_internalForClickOrder = o.StartOffset + 1;
						}
						else
						{
							if ((-o.StartOffset) >= (-lastOrder) && (-o.StartOffset) <= (newOrder))
								o.StartOffset_internalForClickOrder = o.StartOffset + 1;
							if ((-o.StartOffset) >= (newOrder) && (-o.StartOffset) <= (-lastOrder))
								o.StartOffset_internalForClickOrder = o.StartOffset - 1;
						}
					}
				}
			}
		}
		#endregion


		/// <summary>
		/// Sets each transition's IsStart from how slides use it: start transitions true, end
		/// transitions false. When one transition fills both roles, the later assignment wins.
		/// </summary>
		private void CheckAndCleanTransitionFlags()
		{
			foreach (SESlide s in Slides)
			{
				int startT = s.StartTransitionID, endT = s.EndTransitionID;
				SETransition tStart = getTransition(startT);
				SETransition tEnd = getTransition(endT);
				tStart.IsStart = true;
				tEnd.IsStart = false;
			}
		}

		// DEBUG ONLY
		public void caca()
		{
			// Replaces all transitions with two new ones per slide and renumbers the slides'
			// links: 0 and 1 for the first slide, 2 and 3 for the next, each with type 0, empty
			// parameters and duration 0.
			this.Transitions.Clear();
			int id = 0;
			foreach (SESlide s in Slides)
			{
				s.StartTransitionID = id;
				s.EndTransitionID = id + 1;
				SETransition st;
				SETransition end;
				st = new SETransition(id);
				end = new SETransition(id + 1);
				st.TypeID = 0;
				end.TypeID = 0;
				st.Duration = 0;
				end.Duration = 0;
				st.IsStart = true;
				end.IsStart = true;
				st.Parameters = "";
				end.Parameters = "";
				this.Transitions.Add(st);
				this.Transitions.Add(end);
				id += 2;
			}
		}

		public void checkFileIsCorrect()
		{
		}


		/// <summary>
		/// True when there is any music, or when an object or background reports sound. Objects and
		/// backgrounds are looked up on MainForm's current document, not on this instance, so a
		/// snapshot or temporary document answers for the open one.
		/// </summary>
		public bool hasSound()
		{
			if (Musics.Count > 0)
				return true;

			foreach (SEObject o in MainForm.Instance().getCurrentDoc().Objects)
			{
				if (o.HasSound)
					return true;
			}

			foreach (SEBackground b in MainForm.Instance().getCurrentDoc().Backgrounds)
			{
				if (b.HasSound)
					return true;
			}

			return false;
		}


		/// <summary>
		/// Inserts another archive's slides at index (-1 appends) and adds all its items with IDs
		/// shifted by this document's highest ID plus one per kind. Non-negative incoming IDs
		/// therefore land above every existing one: with highest slide ID 4, incoming slides 0 and
		/// 2 become 5 and 7. Slide links and the objects' and musics' SlideId get the same offsets.
		/// The undo snapshot is taken before anything changes.
		/// </summary>
		public void Merge(string filename, int index, SEWaitDialog dlg)
		{
			SaveUndoState();
			FreezeUndoState();

			if (index == -1)
				index = Slides.Count;

			int slideAdd = GetHighestSlideID() + 1;
			int tAdd = GetHighestTransitionID() + 1;
			int musicAdd = GetHighestMusicID() + 1;
			int bgAdd = GetHighestBackgroundID() + 1;
			int objAdd = GetHighestObjectID() + 1;

			SEFile f = new SEFile(_parent);
			// The undo history is shared, and opening the temporary document clears it, so it is
			// kept aside and put back afterwards.
			List<SEFile> savedUndo = new List<SEFile>(_undoList);
			SEFile savedRedo = _redoItem;
			// A failed or corrupted open leaves f with empty lists, so nothing is merged. The
			// return value and status are not checked or shown here.
			f.OpenArchive(filename, dlg, 50);
			_undoList.Clear();
			_undoList.AddRange(savedUndo);
			_redoItem = savedRedo;
			MainForm.Instance().UpdateUndoRedo();
			int currentIndex = index;

			foreach (SESlide s in f.Slides)
			{
				SESlide news = new SESlide(s);
				news.ID += slideAdd;
				news.StartTransitionID += tAdd;
				news.EndTransitionID += tAdd;
				news.BackgroundID += bgAdd;
				// Slides are inserted one after another from index, keeping their order from the
				// merged file.
				Slides.Insert(currentIndex, news);
				currentIndex++;
			}
			foreach (SEMusic m in f.Musics)
			{
				SEMusic newm = new SEMusic(m);
				newm.ID += musicAdd;
				newm.SlideId += slideAdd;
				Musics.Add(newm);
			}
			foreach (SETransition t in f.Transitions)
			{
				SETransition newt = new SETransition(t);
				newt.ID += tAdd;
				Transitions.Add(newt);
			}
			foreach (SEBackground b in f.Backgrounds)
			{
				SEBackground newb = new SEBackground(b);
				newb.ID += bgAdd;
				Backgrounds.Add(newb);
			}
			foreach (SEObject o in f.Objects)
			{
				SEObject newo = null;
				// Objects are copied through their type's copy constructor, and text images
				// through cloneKeepID. A type outside these six leaves newo null, and the ID shift
				// below throws.
				switch (o.TypeID)
				{
					case SEObjectTypes.TYPE_TEXT2D:
						newo = new SEText2DObject((o as SEText2DObject));
						break;
					case SEObjectTypes.TYPE_MOVIE:
						newo = new SEMovieObject((o as SEMovieObject));
						break;
					case SEObjectTypes.TYPE_IMAGE:
						newo = new SEImageObject((o as SEImageObject));
						break;
					case SEObjectTypes.TYPE_TEXT3D:
						newo = new SEText3DObject((o as SEText3DObject));
						break;
					case SEObjectTypes.TYPE_CUBE:
						newo = new SECubeObject((o as SECubeObject));
						break;
					case SEObjectTypes.TYPE_TEXTIMAGE:
						newo = o.cloneKeepID();
						break;
				}
				newo.ID += objAdd;
				newo.SlideID += slideAdd;
				Objects.Add(newo);
			}
			UnfreezeUndoState();
		}

		/// <summary>
		/// Compares with ==, so the match is ordinal and case-sensitive, and only SEText2DObject
		/// fonts are checked.
		/// </summary>
		public bool isFontUsed(string name)
		{
			SEText2DObject obj2D;
			foreach (SEObject obj in Objects)
			{
				if (obj is SEText2DObject)
				{
					obj2D = (obj as SEText2DObject);
					if (obj2D.Font == name)
						return true;
				}
			}

			return false;
		}
	}
}
