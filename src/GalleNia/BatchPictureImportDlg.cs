/*
 * Builds a run of slides from the pictures in a chosen folder, using the currently selected slide
 * as the pattern. The folder is kept in a static field, so a later dialog opens on the last folder
 * picked while the program runs. The create handler freezes undo state around CreateSlides.
 * CreateSlides lists the .png, .jpg, .gif and .bmp files and splits the pattern slide's objects
 * into empty image placeholders and everything else. Inside a modal wait dialog it then inserts
 * one slide per group of placeholders after the pattern slide, and removes the pattern slide once
 * at least one slide was added.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;



using SEForms.Forms;
using GalleNia.DataHandling.Objects;
using GalleNia.DataHandling;
using GalleNia.SEControls;
using GalleNia.Properties;
using GalleNia.Transitions;

namespace GalleNia
{
    class BatchPictureImportDlg : SEForm
    {
        private SELabel _chooseLabel;
		private SETextBox _chooseBox;
		private SEButton _chooseButton;
		private SELabel _infoLabel;
        private SEPictureBox pictureBox1;
		private SEButton _cancelButton;
		private SEButton _createButton;
        private SEPictureBox pictureBox2;
		
		/// <summary>
		/// Static, so every instance shares the chosen folder; it starts at the user's Pictures
		/// folder.
		/// </summary>
		static private string _directory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
		public string Directory
		{
			get
			{
				return _directory;
			}
		}

		public BatchPictureImportDlg() : base(648, 306, false, true, MainForm.Instance())
		{
			InitializeComponent();

			// We use the local text first.
			SetText();
			
			// The text box is read-only, so it changes only through the browse button.
			_chooseBox.Text = _directory;
		}

		private void SetText()
		{
			this.Text = Resources.BatchPictures_Title;

			_cancelButton.Text = Resources.cancelButton;
			_chooseButton.Text = Resources.browseLabel;
			_chooseLabel.Text = Resources.BatchPictures_FolderText;
			_createButton.Text = Resources.BatchPictures_CreateButton;
			_infoLabel.Text = Resources.BatchPictures_Info;
		}
		
		
		private void InitializeComponent()
		{
			_chooseLabel = new SELabel();
			_chooseBox = new SETextBox();
			_chooseButton = new SEButton();
			_infoLabel = new SELabel();
			this.pictureBox1 = new SEPictureBox();
			_cancelButton = new SEButton();
			_createButton = new SEButton();
			this.pictureBox2 = new SEPictureBox();

			
			_chooseLabel.AutoSize = true;
			_chooseLabel.Location = new Point(12, 26);
			_chooseLabel.Size = new Size(35, 13);

			_chooseBox.Location = new Point(185, 23);
			_chooseBox.ReadOnly = true;
			_chooseBox.Size = new Size(361, 20);

			_chooseButton.Location = new Point(552, 21);
			_chooseButton.Size = new Size(75, 23);
			_chooseButton.Clicked += new EventHandler(_chooseButton_Click);

			_infoLabel.Location = new Point(78, 80);
			_infoLabel.Size = new Size(35, 13);

			this.pictureBox1.BackColor = Color.Transparent;
			this.pictureBox1.Image = Resources.documentinfo;
			this.pictureBox1.Location = new Point(13, 80);
			this.pictureBox1.Size = new Size(48, 48);
			

			_cancelButton.Location = new Point(534, 263);
			_cancelButton.Size = new Size(93, 30);
			_cancelButton.Clicked += delegate (object a, EventArgs b)
			{
				this.DialogClosedWithOk = false;
				this.Close();
			};
			
			_createButton.Location = new Point(272, 263);
			_createButton.Size = new Size(244, 30);
			_createButton.Clicked += new EventHandler(_createButton_Click);

			this.pictureBox2.BackColor = Color.Transparent;
			this.pictureBox2.Image = Resources.batch_example;
			this.pictureBox2.Location = new Point(81, 144);
			this.pictureBox2.Size = new Size(500, 100);
			
			
			Controls.Add(this.pictureBox2);
			Controls.Add(this._createButton);
			Controls.Add(this._cancelButton);
			Controls.Add(this.pictureBox1);
			Controls.Add(_infoLabel);
			Controls.Add(_chooseButton);
			Controls.Add(_chooseBox);
			Controls.Add(_chooseLabel);
		}

		private void _chooseButton_Click(object sender, System.EventArgs e)
		{
			SEFolderDialog openFileDlg = new SEFolderDialog(Resources.BatchPictures_ChooseDir);
			// A cancelled folder dialog leaves _directory unchanged, and the box is refreshed
			// either way.
			openFileDlg.SelectedPath = _directory;
			if (openFileDlg.Show())
			{
				_directory = openFileDlg.SelectedPath;
			}

			_chooseBox.Text = _directory;
		}
		
		private void _createButton_Click(object sender, System.EventArgs e)
		{
			// Disabling the buttons keeps a second creation, a cancel or a new folder choice from
			// starting while slides are being built.
			_createButton.Enabled = false;
			_cancelButton.Enabled = false;
			_chooseButton.Enabled = false;
			
			// Undo state is saved before the document is changed and stays frozen for the whole
			// generation; it is unfrozen only after CreateSlides returns.
			SEFile.SaveUndoState();
			
			SEFile.FreezeUndoState();
			this.WaitCursor=true;
			
			CreateSlides();
			
			
			
			SEFile.UnfreezeUndoState();
			this.WaitCursor=false;
			Close();
			Dispose();
			DialogClosedWithOk = true;
		}
		
		/// <summary>
		/// Copies the file name and sizes returned by GeneralTool.ResizeImageEx for a temporary
		/// name into the image object's filename, real and total dimensions.
		/// </summary>
		private void ImportImage(SEImageObject imObj, string filename)
		{
			string tmpName = GeneralTool.GetFilename(filename);
			GeneralTool.TImageInfo _defaultILInfo = GeneralTool.ResizeImageEx(filename, tmpName);
			
			imObj.Filename = _defaultILInfo.filename;
			imObj.RealWidth = _defaultILInfo.w;
			imObj.RealHeight = _defaultILInfo.h;
			imObj.TotalWidth = _defaultILInfo.wt;
			imObj.TotalHeight = _defaultILInfo.ht;
		}
		
		private void CreateSlides()
		{
			SEFile f = MainForm.Instance().getCurrentDoc();
			int slideIndex = MainForm.Instance().GetSelectedSlide();
			SESlide s = f.Slides[slideIndex];
			
			
			DirectoryInfo d = new DirectoryInfo(_directory);
			
			// GetFiles lists only the top level of the folder, in no guaranteed order, and the
			// slides follow that order.
			FileInfo[] i = d.GetFiles();
			
			List<string> images = new List<string>();
			
			foreach(FileInfo fi in i)
			{
				// The extension check ignores case because of ToLower; files of any other type are
				// skipped.
				if(fi.FullName.ToLower().EndsWith(".png")  ||
				   fi.FullName.ToLower().EndsWith(".jpg")  ||
				   fi.FullName.ToLower().EndsWith(".gif")  ||
				   fi.FullName.ToLower().EndsWith(".bmp"))
				{
					images.Add(fi.FullName);
				}
			}
			
			
			List<SEImageObject> objects_template = new List<SEImageObject>();
			List<SEObject> objects_standard = new List<SEObject>();
			
			// Find object of the slide to see if we must use the templates
			foreach(SEObject o in f.Objects)
			{
				if(o.SlideID == s.ID)
				{
					if(o is SEImageObject)
					{
						SEImageObject imo = (SEImageObject)o;
						
						// An image object with an empty filename is a placeholder to be filled.
						// Image objects that have a file, and all other objects, are copied as
						// they are onto each new slide.
						if(imo.Filename == "")
							objects_template.Add(imo);
						else
							objects_standard.Add(o);
					}
					else
						objects_standard.Add(o);
				}
			}
			
			bool useExistingTemplates = false;

			// number of slides per templates
			int nTemplatesPerSlides = 1;
			// Example: with three placeholders and seven images, the loop runs for i2 = 0, 3 and 6
			// and makes three slides, the last holding a single image. Without placeholders each
			// image gets its own slide.
			if(objects_template.Count > 0)
			{
				useExistingTemplates = true;
				
				nTemplatesPerSlides = objects_template.Count;
			}
			
			// Each new slide goes in after the previous one, directly behind the pattern slide, so
			// the slides keep the image order.
			int currentSlideIndex = slideIndex+1; // first to insert after the template slide
			
			SEWaitDialog waitDlg = new SEWaitDialog(Resources.CreatingSlides);
			
			SEWaitDialog.SEWaitWorkMethod work = delegate () 
			{
				for (int i2 = 0; i2 < images.Count; i2 += nTemplatesPerSlides)
				{
					SEForms.Forms.SEApplication.DoEvents();
					
					// Example: at i2 = 3 of 12 images the bar shows 25 percent. An empty folder
					// never enters the loop, so this division never sees zero.
					waitDlg.UpdateDisplay((i2 * 100) / images.Count, Resources.CreatingSlides + " (" + i2 + "/" + images.Count + ")");
					
					// counter for demo version
					if(f.Slides.Count >= 5)
					{
						// Once the document holds five or more slides, counting the pattern slide,
						// the loop shows this error and stops; slides already added stay.
						MainForm.DisplayError(Resources.DemoVersionNoMoreThan3Slides_1,
					                               Resources.DemoVersionNoMoreThan3Slides_2);

						break;
					}
					
					// slide
					SESlide cs = new SESlide(f.GetNextFreeSlideID());
					f.Slides.Insert(currentSlideIndex, cs);
					currentSlideIndex++;
					
					// background
					SEBackground cb = new SEBackground(f.GetNextFreeBackgroundID());
					f.Backgrounds.Add(cb);
					
					// transition
					SETransition cst = new SETransition(f.GetNextFreeTransitionID());
					f.Transitions.Add(cst);
					
					// transition
					SETransition cet = new SETransition(f.GetNextFreeTransitionID());
					f.Transitions.Add(cet);
					
					
					//
					// init
					
					// slide
					cs.BackgroundID = cb.ID;
					cs.Duration = s.Duration;
					cs.EndTransitionID = cet.ID;
					cs.Icon = s.Icon;
					cs.KeyTransition = s.KeyTransition;
					cs.StartTransitionID = cst.ID;
					cs.TimeTransition = s.TimeTransition;

					// background
					cb.TypeID = f.getBackground(s.BackgroundID).TypeID;
					cb.Parameters = f.getBackground(s.BackgroundID).Parameters;

					// transition
					cst.IsStart = true;
					
					// Only the first new slide copies the pattern slide's start transition. Later
					// slides start with the type and parameters of its end transition, with the
					// duration taken from BaseTransition.GetDuration for that type.
					if(i2 == 0)
					{
						cst.Duration = f.getTransition(s.StartTransitionID).Duration;
						cst.TypeID = f.getTransition(s.StartTransitionID).TypeID;
						cst.Parameters = f.getTransition(s.StartTransitionID).Parameters;
					}
					else
					{
						cst.Duration = BaseTransition.GetDuration(f.getTransition(s.EndTransitionID).TypeID, true);
						cst.TypeID = f.getTransition(s.EndTransitionID).TypeID;
						cst.Parameters = f.getTransition(s.EndTransitionID).Parameters;
					}
					
					// transition
					cet.Duration = f.getTransition(s.EndTransitionID).Duration;
					cet.IsStart = false;
					cet.TypeID = f.getTransition(s.EndTransitionID).TypeID;
					cet.Parameters = f.getTransition(s.EndTransitionID).Parameters;
					
					
					// Clone all objects that are not images
					foreach(SEObject o in objects_standard)
					{
						// The clone gets a fresh object ID and the new slide's ID, so it does not
						// clash with the original.
						SEObject co = o.cloneKeepID();
			           	co.ID = f.GetNextFreeObjectID();
			           	co.SlideID = cs.ID; // no need to send the event here : no processing for this
			           	
			           	f.Objects.Add(co);
					}
						
					if(useExistingTemplates)
					{
						int i3 = 0;
						
						// foreach template, create an image object
						foreach(SEImageObject o in objects_template)
						{
							// Guards the last slide, which may have fewer images left than there
							// are placeholders; the extra placeholders are not copied.
							if(i2 + i3 < images.Count)
							{
								// The placeholder copy keeps its position and settings, and its
								// scale is halved before the image is loaded.
								SEImageObject co = new SEImageObject(o);

								f.Objects.Add(co);
	                            
                                co.ID = f.GetNextFreeObjectID();
				              	co.SlideID = cs.ID; // no need to send the event here : no processing for this
				              	
				              	// scale
				              	co.Scale = co.Scale / 2.0f;
				              	this.ImportImage(co, images[i2 + i3]);
				              	
				              	i3++;
							}
						}
					}
					else
					{
						// Create an image template with the current image loaded
						
						SEImageObject co = new SEImageObject(f.GetNextFreeObjectID());
						f.Objects.Add(co);
						
	                    co.SlideID = cs.ID;
	                    
	                    // Without placeholders the image is centred at 512, 384 at half scale,
	                    // with no rotation, outline, shadow or reflection.
	                    this.ImportImage(co, images[i2]);
	                    
	                    co.Duration = 0;
				      	co.Angle = 0;
				       	co.Outline = 0;
				       	co.Reflexion = false;
				       	co.Scale = 0.5f;
						co.Shadow = false;
						co.StartOffset = 0;
						co.X = 512;
						co.Y = 384;
					}
				}
				
				// The template slide is removed after the loop, only when at least one slide was
				// added. Its index is still valid because every new slide was inserted after
				// it.
				if (currentSlideIndex > slideIndex + 1)
					f.RemoveSlide(slideIndex);
			};
			
			// The work delegate runs while the wait dialog is shown modally, and DoEvents on each
			// pass keeps the display updating.
			waitDlg.SEShowModal(this, work);
		}
    }
}
