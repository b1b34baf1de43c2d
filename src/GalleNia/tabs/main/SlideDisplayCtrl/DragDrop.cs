/*
 * Turns drags, Ctrl+V pastes and Ctrl+C or Ctrl+X copies on a slide view into requests to a
 * listener to add objects. OnDragEnter inspects the data and builds a placeholder display object
 * at the pointer, converted to slide coordinates. OnDragDrop reads the same data, reports a type
 * code with the placeholder's position and optional data, then drops the placeholder. Codes are 0
 * for a copied object by ID, 1 image, 2 movie, 3 2D text, 4 3D text and 5 cube. Paste fakes a drag
 * at the document center and runs both handlers in order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
	class DragDrop
	{
		private SESlideView _parent;
		private SEObjectDisplay _draggedObject;
		/// <summary>
		/// Object stored by the last Ctrl+C or Ctrl+X; paste reads its position and ID from here
		/// while the system clipboard only carries the GALLENIA entry.
		/// </summary>
		private SEObjectDisplay _clipboardObject;
		private DragDropListener _listener;

		public DragDrop(SESlideView parent)
		{
			this._parent = parent;
		}

		/// <summary>
		/// False when anything pasteable exists: a stored object, text, an image, a file list with
		/// at least one picture or movie, or an enhanced metafile. A file list holding only other
		/// file types counts as empty.
		/// </summary>
		public bool IsClipboardEmpty
		{
			get 
			{
				//if we have an object, no worries
				if (this._clipboardObject != null)
					return false;

				//if we have a string, ok
				if (Clipboard.ContainsText())
					return false;

				//if we have an image, ok
				if (Clipboard.ContainsImage())
					return false;

				//if we have a list of files
				if (Clipboard.ContainsFileDropList())
				{
					//checks for pictures or movies among the files
					string[] filenames = (string[])Clipboard.GetData(DataFormats.FileDrop);
					List<string> pictures = this.getPictures(filenames);
					List<string> movies = this.getMovies(filenames);

					if (pictures.Count + movies.Count > 0)
						return false;
				}

				//metafile on windows clipboard
				if (ClipboardMetafileHelper.CheckMetaOnClipboard())
					return false;

				return true;
			}
		}

		public DragDropListener Listener
		{
			set
			{
				this._listener = value;
			}
			get
			{
				return this._listener;
			}
		}

		public SEObjectDisplay DraggedObject
		{
			get { return this._draggedObject;}
		}

		/// <summary>
		/// With no listener set, the event is dropped.
		/// </summary>
		private void fireListener(int type, int x, int y, string data)
		{
			if (this._listener != null)
			{
				this._listener.OnDragDropAdd(type, x, y, data);
			}
		}

		/// <summary>
		/// Every branch except the GALLENIA one reads the placeholder from OnDragEnter. Formats are
		/// tried in this order, and the first one present decides.
		/// </summary>
		public void OnDragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.StringFormat))
			{
				string format = (string)e.Data.GetData(DataFormats.StringFormat);
				//if it's image
				if (format == "SE_IMAGE")
				{
					this.fireListener(1, this._draggedObject.X, this._draggedObject.Y, null);
				}
			  	else if (format == "SE_MOVIE")
				{
					this.fireListener(2, this._draggedObject.X, this._draggedObject.Y, null);
				}
				//2D text
				else if (format == "SE_TEXT2D")
				{
					this.fireListener(3, this._draggedObject.X, this._draggedObject.Y, null);
				}
				//dropping text
				else if (format == "SE_TEXT3D")
				{
					this.fireListener(4, this._draggedObject.X, this._draggedObject.Y, null);
				}
				else if (format == "SE_CUBE")
				{
					this.fireListener(5, this._draggedObject.X, this._draggedObject.Y, null);
				}
				else
				{
					// Any other string becomes 2D text whose content is the string itself,
					// matching the placeholder built in OnDragEnter.
					this.fireListener(3, this._draggedObject.X, this._draggedObject.Y, format);
				}

			} 
			//files from other applications
			else if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
				List<string> pictures = this.getPictures(filenames);
				List<string> movies = this.getMovies(filenames);
				
				// Each picture, then each movie, raises its own event, all at the same position.
				for (int i = 0; i < pictures.Count; i++)
				{
					this.fireListener(1, this._draggedObject.X, this._draggedObject.Y, pictures[i]);
				}
				
				for (int i = 0; i < movies.Count; i++)
				{
					this.fireListener(2, this._draggedObject.X, this._draggedObject.Y, movies[i]);
				}
			}
			else if (e.Data.GetDataPresent(DataFormats.Bitmap))
			{
				// The bitmap goes to a fixed temp file that replaces the previous one, and the
				// listener gets its path.
				string fn = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "/bitmap.png";

				using (Bitmap bmp = (Bitmap)e.Data.GetData(DataFormats.Bitmap))
				{
					if (bmp != null)
					{
						if (File.Exists(fn))
							File.Delete(fn);

						bmp.Save(fn);
						bmp.Dispose();
						this.fireListener(1, this._draggedObject.X, this._draggedObject.Y, fn);
					}
				}
			}
			else if (ClipboardMetafileHelper.CheckMetaOnClipboard())
			{
				// Reads the metafile from the system clipboard rather than from e.Data, saves it
				// as PNG and reports it as an image.
				string fn = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "/meta.png";

				if (File.Exists(fn))
					File.Delete(fn);
				
				ClipboardMetafileHelper.CheckMetaOnClipboard(MainForm.Instance().InnerControl.Handle, fn);
				this.fireListener(1, this._draggedObject.X, this._draggedObject.Y, fn);
			}
			//from gallenia clipboard
			else if (e.Data.GetDataPresent("GALLENIA") && this._clipboardObject != null)
			{
				// Position and ID come from the object stored at copy time. The GALLENIA entry
				// only marks that one exists.
				this.fireListener(0, this._clipboardObject.X, this._clipboardObject.Y, this._clipboardObject.ID.ToString());
			}

			// Ends the drag; DraggedObject stays null until the next OnDragEnter.
			this._draggedObject = null;
		}

		/// <summary>
		/// Builds the placeholder shown while dragging; emptyObj only supplies ID -1, the pointer
		/// in slide coordinates and a default scale. Bitmap and metafile data are tried before file
		/// lists here, while OnDragDrop tries file lists first. Data with only the GALLENIA entry
		/// matches no branch and leaves _draggedObject as it was.
		/// </summary>
		public void OnDragEnter(object sender, DragEventArgs e)
		{
			SEObject emptyObj = new SEObject(-1);
			emptyObj.X = this._parent.ConvertToXFinal(e.X);
			emptyObj.Y = this._parent.ConvertToYFinal(e.Y);
			

			if (e.Data.GetDataPresent(DataFormats.StringFormat))
			{
				string format = (string)e.Data.GetData(DataFormats.StringFormat);
				//if it's image
				if (format == "SE_IMAGE")
				{
					this._draggedObject = new SEImageDisplay(this._parent, emptyObj.ID, emptyObj.X, emptyObj.Y, emptyObj.Scale, "", false, false, 0, 0, Color.Black, 100);
				}
				//if it's movie
				else if (format == "SE_MOVIE")
				{
					this._draggedObject = new SEMovieDisplay(this._parent, emptyObj.ID, emptyObj.X, emptyObj.Y, emptyObj.Scale, "", 0, false, false);
				}
				//2D text
				else if (format == "SE_TEXT2D")
				{
					this._draggedObject = new SEText2DDisplay(this._parent, emptyObj.ID, emptyObj.X, emptyObj.Y, SEText2DObject.DefaultScale, Properties.Resources.ChangeMeText, SEText2DObject.DefaultFont, SEText2DObject.DefaultColor, SEText2DObject.DefaultJustify, false, false, false, Color.Black);
					((SEText2DDisplay)this._draggedObject).Filename = SEText2DObject.DefaultFont;
				}
				//dropping text
				else if (format == "SE_TEXT3D")
				{
					this._draggedObject = new SEText3DDisplay(this._parent, emptyObj.ID, emptyObj.X, emptyObj.Y, emptyObj.Scale, Properties.Resources.ChangeMeText);
				}
				//dropping cube
				else if (format == "SE_CUBE")
				{
					this._draggedObject = new SECubeDisplay(this._parent, emptyObj.ID, emptyObj.X, emptyObj.Y, emptyObj.Scale);
				}
				else
				{
					this._draggedObject = new SEText2DDisplay(this._parent, emptyObj.ID, emptyObj.X, emptyObj.Y, emptyObj.Scale, format, SEText2DObject.DefaultFont, SEText2DObject.DefaultColor, SEText2DObject.DefaultJustify, false, false, false, Color.Black);
					((SEText2DDisplay)this._draggedObject).Filename = SEText2DObject.DefaultFont;
				}
			}
			else if (e.Data.GetDataPresent(DataFormats.Bitmap))
			{
				this._draggedObject = new SEImageDisplay(this._parent, emptyObj.ID, emptyObj.X, emptyObj.Y, emptyObj.Scale, "", false, false, 0, 0, Color.Black, 100);
			}
			//windows clipboard
			else if (ClipboardMetafileHelper.CheckMetaOnClipboard())
			{
				this._draggedObject = new SEImageDisplay(this._parent, emptyObj.ID, emptyObj.X, emptyObj.Y, emptyObj.Scale, "", false, false, 0, 0, Color.Black, 100);
			}
			//files from other applications
			else if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);

				List<string> pictures = this.getPictures(filenames);
				List<string> movies = this.getMovies(filenames);
				if (pictures.Count > 0)
				{
					this._draggedObject = new SEImageDisplay(this._parent, emptyObj.ID, emptyObj.X, emptyObj.Y, emptyObj.Scale, "", false, false, 0, 0, Color.Black, 100);
				}
				else if (movies.Count > 0)
				{

					this._draggedObject = new SEMovieDisplay(this._parent, emptyObj.ID, emptyObj.X, emptyObj.Y, emptyObj.Scale, "", 0, false, false);
				}
				else
				{
					// A file list with no picture or movie gives no placeholder.
					this._draggedObject = null;
				}
			}
		}

		public void OnDragLeave(object sender, EventArgs e)
		{
			this._draggedObject = null;
		}

		public void OnKeyDown(object sender, KeyEventArgs e)
		{
			//test si c est ctrl+v
			if (e.KeyCode == Keys.V && e.Modifiers == Keys.Control)
			{
				// The center is taken in document units and converted to screen units, because
				// OnDragEnter converts e.X and e.Y back; a 1024 by 768 document gives a drop near
				// (512, 384).
				int x = this._parent.ConvertToXScreen((int) MainForm.Instance().getCurrentDoc().Width / 2);
				int y = this._parent.ConvertToYScreen((int) MainForm.Instance().getCurrentDoc().Height / 2);
				
				DragEventArgs ea = new DragEventArgs(Clipboard.GetDataObject(), 0, x, y, DragDropEffects.All, DragDropEffects.All);
				this.OnDragEnter(this, ea);
				this.OnDragDrop(this, ea);
			}

			// X is handled like C; this method stores the selection but does not remove it from
			// the slide.
			if (e.KeyCode == Keys.C || e.KeyCode == Keys.X)
			{
				//if ctrl + c and we have an object selected
				if (e.Modifiers == Keys.Control && this._parent.SelectedObject != null)
				{
					this._clipboardObject = this._parent.SelectedObject;
					// Stores the object under the custom GALLENIA format; OnDragDrop takes
					// position and ID from the kept reference.
					Clipboard.SetData("GALLENIA", this._clipboardObject);
				}
			}
		}

		private List<string> getPictures(string[] l)
		{
			List<string> res = new List<string>();

			for (int i = 0; i < l.Length; i++)
			{
				string tmp = l[i];
				// Matching is case-insensitive and looks only at the ending: "A.JPG" is kept,
				// "a.jpeg" is not.
				if (tmp.ToLower().EndsWith(".bmp") || tmp.ToLower().EndsWith(".jpg") || tmp.ToLower().EndsWith(".png") || tmp.ToLower().EndsWith(".gif"))
				{
					res.Add(tmp);
				}
			}

			return res;
		}
		
		private List<string> getMovies(string[] l)
		{
			List<string> res = new List<string>();

			for (int i = 0; i < l.Length; i++)
			{
				string tmp = l[i];
				// Keeps names ending in .avi, .wmv or .flv, ignoring case, in input order.
				if (tmp.ToLower().EndsWith(".avi") || tmp.ToLower().EndsWith(".wmv") || tmp.ToLower().EndsWith(".flv"))
				{
					res.Add(tmp);
				}
			}

			return res;
		}
	}
}
