/*
 * Shows a dialog listing the slide templates parsed for the current document's ratio, each with an
 * icon read from the SlidesIcons folder under the application directory. Choosing one, by the add
 * button or by a double-click, builds a slide holding the template's objects, a background, and a
 * start and an end transition, then inserts it after the selected slide of the current document.
 * addBlankSlide builds a plain slide the same way without using the list. Both refuse once the
 * document has five slides, and both wrap their edits between SEFile.SaveUndoState,
 * FreezeUndoState and UnfreezeUndoState.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;

namespace GalleNia
{
	public class AddSlideForm : SESkinForm
	{
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button _cancelButton;
		private System.Windows.Forms.Button _addSlideButton;
		private System.Windows.Forms.ListView _listViewSlides;
		private System.Windows.Forms.ColumnHeader columnHeaderDescription;

		/// <summary>
		/// Assigned as the list view's SmallImageList because List view mode draws small images; it
		/// holds one 70x64 icon per listed template.
		/// </summary>
		private ImageList _imagesLarge;

		/// <summary>
		/// Kept parallel to the list view's items: an entry is added here only when its icon
		/// loaded, so list index i and _items[i] name the same template.
		/// </summary>
		private System.Collections.Generic.List<SlideTemplateItem> _items;
		private MainForm _parent;

		public AddSlideForm (MainForm parent)
		{
			InitializeComponent();
			_listViewSlides.BackgroundImageTiled = true;
			_listViewSlides.BackgroundImage = SESkin.EffectListBGImage;
			_listViewSlides.BackColor = SESkin.EffectListBGColor;
			SetText ();

			// Stays disabled until OnSelectChange sees a selected entry.
			_addSlideButton.Enabled = false;

			_parent = parent;
			_items = null;
			SlideTemplate template = new SlideTemplate ();
			
			try {
				// If reading the ratio or parsing throws SlideTemplateException, the message is
				// shown and the constructor returns here, leaving the list empty and _items null.
				template.Ratio = MainForm.Instance().getCurrentDoc().RealRatio;
				template.Parse ();
				_items = new System.Collections.Generic.List<SlideTemplateItem> ();

							

			} catch (SlideTemplateException e) {
			
				parent.DisplayError (e.Message);
				return;
			}
			
			
			//l'ensemble des images pour representer le type de slide proposé est 
			_imagesLarge = new System.Windows.Forms.ImageList ();
			_imagesLarge.ImageSize = new System.Drawing.Size (70, 64);
			_imagesLarge.ColorDepth = ColorDepth.Depth32Bit;

			int imageIndex;
			foreach (SlideTemplateItem item in template.Items) {
				try {
					// Read before adding, so it is the index the new image gets; for example, with
					// three icons already loaded it is 3.
					imageIndex = _imagesLarge.Images.Count;
					
					// A missing or unreadable icon file makes Bitmap throw ArgumentException,
					// which skips both the list item and the _items entry and reports the path
					// instead.
					_imagesLarge.Images.Add (new Bitmap (GeneralTool.GetAppDir() + "/SlidesIcons/" + item._icon));
					_listViewSlides.Items.Add (new ListViewItem (item._description, imageIndex));
					_items.Add (item);
				} catch (ArgumentException) {
					parent.DisplayError (Properties.Resources.CannotFindIcon + GeneralTool.GetAppDir() + "/SlidesIcons/" + item._icon);
				}
			}
	
			_listViewSlides.SmallImageList = _imagesLarge;
			
	
			//on centre la fenetre par rapport a l'ecran
			this.StartPosition = FormStartPosition.CenterScreen;
		}
		
		private void OnAddNewSlide (object sender, EventArgs e)
		{	
			
			// Caps the document at five slides: with 4 slides the add goes ahead, and with 5 it is
			// refused with the demo message.
			if (_parent.getCurrentDoc().Slides.Count > 4) {
				MainForm.DisplayError (Properties.Resources.DemoVersionNoMoreThan3Slides_1, Properties.Resources.DemoVersionNoMoreThan3Slides_2);
				return;
			}

			// MultiSelect is off, so this is the one chosen template; with nothing selected, for
			// example after a double-click on empty space, the handler does nothing.
			if (_listViewSlides.SelectedIndices.Count == 1) {

				
				
				// The state before any change is saved here, and the freeze lasts until
				// UnfreezeUndoState after Close below.
				SEFile.SaveUndoState ();
				SEFile.FreezeUndoState ();

				// The code treats -1 as no selection; the new slide goes right after this index,
				// so -1 puts it first.
				int insertSlideAt = _parent.GetSelectedSlide ();

				// Valid because _items follows the list's order.
				SlideTemplateItem item = _items [_listViewSlides.SelectedIndices [0]];
				SESlide slide;
				
				slide = new SESlide (_parent.getCurrentDoc().GetNextFreeSlideID ());
				slide.Duration = 0;
				slide.Icon = item._icon;
			
				SEObject obj = null;
				// Each template object becomes a new document object of the matching kind with its
				// own free ID; it joins the document's Objects list and points back to the slide
				// through SlideID rather than being stored in the slide.
				foreach (SlideTemplateObjectItem item2 in item._objects) {
					if (item2._type == SlideTemplateObjects.TEXT2D) {
					
						obj = new SEText2DObject (_parent.getCurrentDoc().GetNextFreeObjectID ());
					
					} else if (item2._type == SlideTemplateObjects.VIDEO) {
					
						obj = new SEMovieObject (_parent.getCurrentDoc().GetNextFreeObjectID ());
					
					} else if (item2._type == SlideTemplateObjects.IMAGE) {
					
						obj = new SEImageObject (_parent.getCurrentDoc().GetNextFreeObjectID ());
					
					} else if (item2._type == SlideTemplateObjects.TEXT3D) {
					
						obj = new SEText3DObject (_parent.getCurrentDoc().GetNextFreeObjectID ());
					
					} else if (item2._type == SlideTemplateObjects.CUBE) {
					
						obj = new SECubeObject (_parent.getCurrentDoc().GetNextFreeObjectID ());

					}

					obj.Name = item2._name;
					obj.Scale = item2._scale;
					obj.X = item2._xPos;
					obj.Y = item2._yPos;
					obj.SlideID = slide.ID;

					_parent.getCurrentDoc().Objects.Add (obj);

				}

				// Backgrounds
				// On prend le background qui était pour la slide précédente
				if (_parent.getCurrentDoc().Slides.Count == 0) {
					//si la diapo est la première, on met un background transparent
					SEBackground bg = new SEBackground (0);
					bg.TypeID = 5;
					// Buffer is built from the Set calls in order, so this sequence is the stored
					// parameter layout.
					ParameterParser p = new ParameterParser ();
					p.SetInt (255);//color : couleur de fond BGR
					p.SetInt (255);
					p.SetInt (255);
					p.SetInt (1);//imageUsed : on utilise l'image ou non
					p.SetString (@"\tmp\blue.jpg");//imagePath : chemin de l'image
					p.SetInt (0); // mode :TCENTER;
					p.SetInt (0); // posX : decalage en X de 0
					p.SetInt (0); // posY : decalage en Y de 0
					p.SetInt (0); // fragtype : TNOFRAG
					p.SetInt (1024); // flatWidth?
					p.SetInt (768); // flatHeight?
					p.SetInt (0); // flatKind : TNONE
					p.SetString ("");
					p.SetInt (0);
					p.SetInt (0);
					p.SetInt (0);
					bg.Parameters = p.Buffer;
					slide.BackgroundID = 0;// ID du background
					
					
					_parent.getCurrentDoc().Backgrounds.Add (bg);
				} else {

					// With no selection, the first slide's background is copied.
					int previousSlide = insertSlideAt;
					if (previousSlide == -1)
						previousSlide = 0;

					//sinon on va chercher le background de la slide precedente

					int bgPreviousID = _parent.getCurrentDoc().Slides [previousSlide].BackgroundID;
					//on parcours la liste pour ...
					SEBackground previousBg = null;
					// Linear search for the background whose ID matches the previous slide's
					// BackgroundID.
					foreach (SEBackground r in _parent.getCurrentDoc().Backgrounds) {
						if (r.ID == bgPreviousID) {
							previousBg = r;
							break;
						}
					}

					// A separate SEBackground with a fresh ID, so later changes to this object
					// leave the previous slide's background object alone.
					SEBackground bg = new SEBackground (_parent.getCurrentDoc().GetNextFreeBackgroundID ());
					bg.TypeID = previousBg.TypeID;
					bg.Parameters = previousBg.Parameters;
					bg.Version = previousBg.Version;
					slide.BackgroundID = bg.ID;

					_parent.getCurrentDoc().Backgrounds.Add (bg);
					
				}
				
				
				// Transition
				SETransition transition = new SETransition(_parent.getCurrentDoc().GetNextFreeTransitionID());
				// Starts empty (type 0, no parameters) and is overwritten below when a valid slide
				// is selected.
				transition.Duration = 0;
				transition.IsStart = true;
				transition.Parameters = "";
				transition.TypeID = 0;

				slide.StartTransitionID = transition.ID;
				_parent.getCurrentDoc().Transitions.Add (transition);

				/* On prend la transition de sortie de l'element précédente comme transition d'entree de l'élément courant */
				if (insertSlideAt >= 0 & insertSlideAt < _parent.getCurrentDoc().Slides.Count) {
					transition.Parameters = _parent.getCurrentDoc().getTransition (_parent.getCurrentDoc().Slides [insertSlideAt].EndTransitionID).Parameters;
					transition.TypeID = _parent.getCurrentDoc().getTransition (_parent.getCurrentDoc().Slides [insertSlideAt].EndTransitionID).TypeID;
					transition.Version = _parent.getCurrentDoc().getTransition (_parent.getCurrentDoc().Slides [insertSlideAt].EndTransitionID).Version;
					transition.Duration = _parent.getCurrentDoc().getTransition (_parent.getCurrentDoc().Slides [insertSlideAt].EndTransitionID).Duration;

				}



				// on cree la transition de sortie avec les valeur null
				SETransition transition2 = new SETransition(_parent.getCurrentDoc().GetNextFreeTransitionID());
				transition2.Duration = 0;
				transition2.IsStart = false;
				transition2.Parameters = "";
				transition2.TypeID = 0;//Empty

				// The new slide's end transition is always the empty one built just above.
				slide.EndTransitionID = transition2.ID;
				_parent.getCurrentDoc().Transitions.Add (transition2);

				/* On met a 0 la transition d'entree car l'immense majorité des cas c'est une trasnsition empty */
				if (insertSlideAt + 1 >= 0 & insertSlideAt +1 < _parent.getCurrentDoc().Slides.Count) {
					_parent.getCurrentDoc().getTransition (_parent.getCurrentDoc().Slides [insertSlideAt + 1].StartTransitionID).Parameters = "";
					_parent.getCurrentDoc().getTransition (_parent.getCurrentDoc().Slides [insertSlideAt + 1].StartTransitionID).TypeID = 0;
					_parent.getCurrentDoc().getTransition (_parent.getCurrentDoc().Slides [insertSlideAt + 1].StartTransitionID).Duration = 0;
				}

				// For -1 or any valid selection insertSlideAt is below Count, so the slide goes in
				// at insertSlideAt + 1; for example, an empty document with -1 inserts at 0. Only
				// an index past the end falls through to Add.
				if (_parent.getCurrentDoc().Slides.Count > insertSlideAt) {
					_parent.getCurrentDoc().Slides.Insert (insertSlideAt + 1, slide);
				} else {
					
					_parent.getCurrentDoc().Slides.Add (slide);
					
				}

				// Reports success to whoever showed the dialog.
				DialogResult = DialogResult.OK;

				Close ();
				SEFile.UnfreezeUndoState ();
			}
		}
		
		/// <summary>
		/// Adds a slide with no objects after the selected slide, with the same five-slide cap and
		/// undo bracketing as OnAddNewSlide but without closing the form. It gets a fixed
		/// background of type 0, empty start and end transitions, and a time transition instead of
		/// a key transition, and neighbouring slides' transitions are left as they are.
		/// </summary>
		public void addBlankSlide ()
		{	
			
			if (_parent.getCurrentDoc().Slides.Count >= 5) {
				MainForm.DisplayError (Properties.Resources.DemoVersionNoMoreThan3Slides_1, Properties.Resources.DemoVersionNoMoreThan3Slides_2);
				return;
			}
		
			SEFile.SaveUndoState ();
			SEFile.FreezeUndoState ();

			int insertSlideAt = _parent.GetSelectedSlide();
			SESlide slide;
			
			slide = new SESlide (_parent.getCurrentDoc().GetNextFreeSlideID ());
			slide.Duration = 10000;
			slide.KeyTransition = false;
			slide.TimeTransition = true;

			// Backgrounds
			int bgID = _parent.getCurrentDoc().GetNextFreeBackgroundID ();
			SEBackground bg = new SEBackground (bgID);
			bg.TypeID = 0;
			ParameterParser p = new ParameterParser ();
			p.SetInt (255);
			p.SetInt (255);
			p.SetInt (255);
			p.SetInt (0);
			p.SetString ("");
			p.SetBool (false);
			p.SetInt (0);
			p.SetInt (0);
			p.SetInt (0);
			p.SetInt (0);
			p.SetInt (0);
			p.SetInt (0);
			p.SetInt (255);
			p.SetInt (255);
			p.SetInt (255);
			p.SetInt(1);
			p.SetInt(0);
			p.SetBool(false);
			p.SetInt(5);
			p.SetInt(0);
			p.SetInt(0);
			p.SetInt(0);
			
			bg.Parameters = p.Buffer;

			slide.BackgroundID = bgID;
			_parent.getCurrentDoc().Backgrounds.Add (bg);


			// Transition
			SETransition transition = new SETransition(_parent.getCurrentDoc().GetNextFreeTransitionID());
			transition.Duration = 0;
			transition.IsStart = true;
			transition.Parameters = "";
			transition.TypeID = 0;		/* No transition */
			slide.StartTransitionID = transition.ID;
			_parent.getCurrentDoc().Transitions.Add (transition);
			

			SETransition transition2 = new SETransition(_parent.getCurrentDoc().GetNextFreeTransitionID());
			transition2.Duration = 0;
			transition2.IsStart = false;
			transition2.Parameters = "";
			transition2.TypeID = 0;		/* No transition */
			slide.EndTransitionID = transition2.ID;
			_parent.getCurrentDoc().Transitions.Add (transition2);



			// Same placement rule as in OnAddNewSlide.
			if (_parent.getCurrentDoc().Slides.Count > insertSlideAt) {
				_parent.getCurrentDoc().Slides.Insert (insertSlideAt + 1, slide);
			} else {
				_parent.getCurrentDoc().Slides.Add (slide);
				
			}
			SEFile.UnfreezeUndoState ();

		}
		

		private void OnCancel (object sender, EventArgs e)
		{
			Close ();
		}

		/// <summary>
		/// Keeps the add button enabled only while a template is selected.
		/// </summary>
		private void OnSelectChange (object sender, EventArgs e)
		{
			if (_listViewSlides.SelectedIndices.Count > 0) {
				_addSlideButton.Enabled = true;
			} else {
				_addSlideButton.Enabled = false;
			}
		}
		
		/// <summary>
		/// Replaces the designer's texts with resource strings; it must run after
		/// InitializeComponent, which creates the controls.
		/// </summary>
		private void SetText ()
		{
			_cancelButton.Text = Properties.Resources.cancelButton;
			_addSlideButton.Text = Properties.Resources.AddSlide;
			Text = Properties.Resources.AddSlideTitle;
		}
				
		
		#region Code généré par le Concepteur Windows Form
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Both the add button and a double-click on the list call OnAddNewSlide; the list shows
		/// one column without a header in List view.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSlideForm));
			this._cancelButton = new System.Windows.Forms.Button();
			this._addSlideButton = new System.Windows.Forms.Button();
			this._listViewSlides = new System.Windows.Forms.ListView();
			this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// _cancelButton
			// 
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancelButton.Location = new System.Drawing.Point(594, 464);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(75, 23);
			this._cancelButton.TabIndex = 0;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.UseVisualStyleBackColor = true;
			this._cancelButton.Click += new System.EventHandler(this.OnCancel);
			// 
			// _addSlideButton
			// 
			this._addSlideButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._addSlideButton.Location = new System.Drawing.Point(395, 464);
			this._addSlideButton.Name = "_addSlideButton";
			this._addSlideButton.Size = new System.Drawing.Size(179, 23);
			this._addSlideButton.TabIndex = 1;
			this._addSlideButton.Text = "Add the new slide";
			this._addSlideButton.UseVisualStyleBackColor = true;
			this._addSlideButton.Click += new System.EventHandler(this.OnAddNewSlide);
			// 
			// _listViewSlides
			// 
			this._listViewSlides.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeaderDescription});
			this._listViewSlides.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this._listViewSlides.Location = new System.Drawing.Point(12, 12);
			this._listViewSlides.MultiSelect = false;
			this._listViewSlides.Name = "_listViewSlides";
			this._listViewSlides.Size = new System.Drawing.Size(657, 446);
			this._listViewSlides.TabIndex = 2;
			this._listViewSlides.UseCompatibleStateImageBehavior = false;
			this._listViewSlides.View = System.Windows.Forms.View.List;
			this._listViewSlides.SelectedIndexChanged += new System.EventHandler(this.OnSelectChange);
			this._listViewSlides.DoubleClick += new System.EventHandler(this.OnAddNewSlide);
			// 
			// columnHeaderDescription
			// 
			this.columnHeaderDescription.Text = "Description";
			this.columnHeaderDescription.Width = 200;
			// 
			// AddSlideForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(681, 499);
			this.Controls.Add(this._listViewSlides);
			this.Controls.Add(this._addSlideButton);
			this.Controls.Add(this._cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddSlideForm";
			this.ShowInTaskbar = false;
			this.Text = "Select a type of slide from the list";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
