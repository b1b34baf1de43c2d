/*
 * Edits one slide of the current document. A SESlideViewContainer shows the slide's objects and
 * reports user actions back through the listener methods. Each handler finds the document object
 * with the same ID and copies position, scale, angle, z-order, file or text onto it. UpdateCtrl
 * rebuilds the container from the document's object list for the current slide, so methods that
 * add or remove objects call it afterwards. A background picture is shown while CurrentSlide is
 * -1. Adding and removing objects saves an undo state first, then keeps undo frozen while the
 * document changes and unfreezes it at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using GalleNia.tabs.main.SlideDisplayCtrl;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using SEForms.Forms;
using GalleNia.Tools;

namespace GalleNia.tabs.main
{
	class Tab : SEPanel, SESlideViewContainerListener, SEObjectListener
	{
		/// <summary>
		/// Shows and edits the objects of the current slide; it stays hidden while no slide is
		/// selected.
		/// </summary>
		SESlideViewContainer _container;
		SEPictureBox _backTab;
		/// <summary>
		/// Index into the current document's Slides, or -1 when no slide is shown. OnAddObject,
		/// OnObjectToClipboard and OnRemoveObject index Slides with it directly, so it must be a
		/// valid index when they run.
		/// </summary>
		int _currentSlide = -1;
		/// <summary>
		/// Set while the container's properties are being refreshed; OnAttributeChange ignores
		/// change notifications during that time, so they don't trigger RefreshObject.
		/// </summary>
		bool _disablePropertiesUpdate = false;

		public bool NeedKeyEvents { get { return _container.NeedKeyEvents; } }

		/// <summary>
		/// These three write-only settings are forwarded to the container unchanged.
		/// </summary>
		public float Ratio { set { _container.Ratio = value; } }
		public int BannerWidth { set { _container.BannerWidth = value; } }
		public int BannerHeight { set { _container.BannerHeight = value; } }

		public int CurrentSlide
		{
			get
			{
				return _currentSlide;
			}

			set
			{
				_currentSlide = value;
				// -1 hides the editor and shows the background picture; any other value shows the
				// container and loads that slide's transition settings into it.
				if (_currentSlide == -1)
				{
					_container.Visible = false;
					_backTab.Visible = true;
				}
				else
				{
					_container.Visible = true;
					// Save state is switched off while the container is filled with the slide's
					// transition values and switched back on right after.
					MainForm.Instance().getCurrentDoc().EnableSaveState(false);
					// Transition info is loaded only for an index inside Slides, though the
					// container is shown either way. Duration is kept in milliseconds and handed
					// over in seconds: 2500 becomes 2.5f.
					if (MainForm.Instance().getCurrentDoc().Slides.Count > value)
					{
						_container.UpdateSlideInfo(MainForm.Instance().getCurrentDoc().Slides[value].KeyTransition, MainForm.Instance().getCurrentDoc().Slides[value].TimeTransition, (float)MainForm.Instance().getCurrentDoc().Slides[value].Duration / 1000.0f);
					}
					MainForm.Instance().getCurrentDoc().EnableSaveState(true);
					_backTab.Visible = false;
				}
				// Rebuilds the displayed objects for the new slide; for -1 the container is just
				// cleared.
				UpdateCtrl();
			}
		}

		public Tab()
		{
			// These progress markers reach the desktop report file only after file logging is
			// enabled; otherwise WriteInFile returns at once.
			Log.WriteInFile("Tab()(1)");
			SEPerf.Start("Tab::Tab");
			Log.WriteInFile("Tab()(2)");
			_backTab = new SEPictureBox();
			Log.WriteInFile("Tab()(3)");
			_backTab.Image = GalleNia.Properties.Resources.back_tab;
			Log.WriteInFile("Tab()(6)");
			BackgroundImage = SESkin.BackgroundBGImage;
			BackgroundImageLayout = TBackgroundImageLayout.STRETCH;

			_backTab.Visible = true;

			Log.WriteInFile("Tab()(9)");

			// main container
			_container = new SESlideViewContainer();
			Log.WriteInFile("Tab()(10)");
			// The container starts at the panel's current size; Tab_Resize keeps it and the
			// background picture matched to the panel afterwards.
			_container.Size = Size;
			_container.AddListener(this);
			Add(_container);

			Add(_backTab); // so that _container overlay _backTab when visible

			// Stays hidden until CurrentSlide is set to a real slide index.
			_container.Visible = false;

			Log.WriteInFile("Tab()(11)");

			// icon in container

			_container.AddCommandIcon(
				GalleNia.Properties.Resources.command_icon_image_on,
				GalleNia.Properties.Resources.command_icon_image_off,
				(int)SEObjectTypes._IMAGE,
				SEForms.Clipboard.SEClipboardType.IMAGE,
				GalleNia.Properties.Resources.TooltipPicture);

			// Each icon pairs an on and off image with an object type and a clipboard type; the
			// object type values are the same ones OnAddObject's switch handles.
			_container.AddCommandIcon(
				GalleNia.Properties.Resources.command_icon_movie_on,
				GalleNia.Properties.Resources.command_icon_movie_off,
				(int)SEObjectTypes._MOVIE,
				SEForms.Clipboard.SEClipboardType.VIDEO,
				GalleNia.Properties.Resources.TooltipMovie);

			_container.AddCommandIcon(
				GalleNia.Properties.Resources.command_icon_font2d_on,
				GalleNia.Properties.Resources.command_icon_font2d_off,
				(int)SEObjectTypes._TEXT2D,
				SEForms.Clipboard.SEClipboardType.TEXT2D,
				GalleNia.Properties.Resources.Tooltip2DText);

			_container.AddCommandIcon(
				GalleNia.Properties.Resources.command_icon_font3d_on,
				GalleNia.Properties.Resources.command_icon_font3d_off,
				(int)SEObjectTypes._TEXT3D,
				SEForms.Clipboard.SEClipboardType.TEXT3D,
				GalleNia.Properties.Resources.Tooltip3DText);

			_container.AddCommandIcon(
				GalleNia.Properties.Resources.command_icon_cube_on,
				GalleNia.Properties.Resources.command_icon_cube_off,
				(int)SEObjectTypes._CUBE,
				SEForms.Clipboard.SEClipboardType.CUBE,
				GalleNia.Properties.Resources.TooltipCube);

			SEPerf.End("Tab::Tab");
			Log.WriteInFile("Tab()(12)");
			
			// The handler sizes both children, so it is attached only after they exist.
			Resize += new EventHandler(Tab_Resize);
		}

		/// <summary>
		/// Makes both children fill the panel. The background picture gets its size only here, not
		/// in the constructor.
		/// </summary>
		void Tab_Resize(object sender, EventArgs e)
		{
			_container.Size = Size;

			_backTab.Size = Size;
		}

		/// <summary>
		/// Refreshes the container's properties view with _disablePropertiesUpdate set, so
		/// attribute changes raised during the refresh are skipped by OnAttributeChange. It resets
		/// the flag to false on exit, which also ends the suppression begun in OnObjectMove.
		/// </summary>
		void UpdateProperties()
		{
			SEPerf.Start("Tab::UpdateProperties");
			_disablePropertiesUpdate = true;
			_container.UpdateProperties();
			_disablePropertiesUpdate = false;
			SEPerf.End("Tab::UpdateProperties");
		}

		/// <summary>
		/// Rebuilds the container from the document. It records the selected ID, clears everything
		/// and deselects. It then adds every document object whose SlideID equals the current
		/// slide's ID, and reselects the one whose ID was recorded. Undo stays frozen throughout.
		/// </summary>
		void UpdateCtrl()
		{
			SEPerf.Start("Tab::UpdateCtrl");

			SEFile.FreezeUndoState();
			// Captured before clearing so the same object can be selected again after the rebuild.
			int ctrl_selectedID = _container.GetSelectedObject();

			_container.CleanAll();

			_container.SelectObject(null, false, _currentSlide, _container.GetSelectedObject());

			// For -1 or an index past the end of Slides nothing is added, which leaves an empty
			// view.
			if (_currentSlide != -1 && _currentSlide < MainForm.Instance().getCurrentDoc().Slides.Count)
			{
				foreach (SEObject s in MainForm.Instance().getCurrentDoc().Objects)
				{
					if (s.SlideID == MainForm.Instance().getCurrentDoc().Slides[_currentSlide].ID)
					{
						_container.AddObject(s);
						if (ctrl_selectedID == s.ID)
						{
							_container.SelectObject(s, false, _currentSlide, _container.GetSelectedObject()); // set focus on cortole ctrl
							s.SetListener(this); // restor properties listener
						}
					}
				}
			}

			SEFile.UnfreezeUndoState();

			SEPerf.End("Tab::UpdateCtrl");
		}

		#region SESlideViewContainerListener Members

		/// <summary>
		/// Copies the dragged display's position onto the document object with the same ID. The
		/// search stops at the first match; if nothing matches, the document is unchanged.
		/// </summary>
		public void OnObjectMove(SEObjectDisplay o)
		{
			foreach (SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
			{
				if (o.ID == obj.ID)
				{
					// Set before X and Y are assigned, so any attribute notification those
					// assignments raise is skipped by OnAttributeChange; UpdateProperties sets it
					// back to false.
					_disablePropertiesUpdate = true;
					obj.X = o.X;
					obj.Y = o.Y;
					UpdateProperties();
					return;
				}
			}
		}

		/// <summary>
		/// Same ID lookup as OnObjectMove, but notifications are not suppressed before Scale is
		/// assigned.
		/// </summary>
		public void OnObjectScale(SEObjectDisplay o)
		{
			foreach (SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
			{
				if (o.ID == obj.ID)
				{
					obj.Scale = o.Scale;
					UpdateProperties();
					return;
				}
			}
		}

		/// <summary>
		/// The angle is reduced modulo 360 before it is stored: 450 becomes 90 and 720 becomes 0.
		/// C# keeps the sign, so -390 becomes -30.
		/// </summary>
		public void OnObjectRotate(SEObjectDisplay o)
		{
			int a;
			foreach (SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
			{
				if (o.ID == obj.ID)
				{
					a = o.Angle;
					a %= 360;
					obj.Angle = a;
					UpdateProperties();
					return;
				}
			}
		}

		/// <summary>
		/// Picks the edit by the display's exact runtime type, so subclasses do not match. Images
		/// and movies open a file dialog, 2D text opens a multi-line text form and 3D text a
		/// single-line one. The result is written to the document object found by ID.
		/// </summary>
		public void OnObjectDoubleClick(SEObjectDisplay o)
		{
			if (o.GetType() == typeof(SEImageDisplay))
			{
				SEOpenDialog ofd = new SEOpenDialog();
				ofd.SetFilter(Properties.Resources.FilterImages);
				if (ofd.Show())
				{
					string newfilename = GeneralTool.GetFilename(ofd.Filename);
					// A .bmp target name is changed to .jpg by dropping its last four characters,
					// so photo.bmp becomes photo.jpg.
					if (newfilename.ToLower().EndsWith(".bmp")) // bmp links do not work with ppt. idk why
						newfilename = newfilename.Substring(0, newfilename.Length - 4) + ".jpg";
					// The display receives the filename plus w and h; the document object also
					// receives wt and ht as its total width and height.
					GeneralTool.TImageInfo i = GeneralTool.ResizeImageEx(ofd.Filename, newfilename);
					SEImageDisplay sei = (SEImageDisplay)o;
					sei.SetFilename(i.filename, i.w, i.h);
					// update Control
					foreach (SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
					{
						if (o.ID == obj.ID)
						{
							SEImageObject image = (SEImageObject)obj;

							image.RealWidth = i.w;
							image.RealHeight = i.h;
							image.TotalWidth = i.wt;
							image.TotalHeight = i.ht;
							image.Filename = i.filename;
							UpdateProperties();
							return;
						}
					}
					// Reached only when no document object has the display's ID.
					UpdateProperties();
				}
			}
			else if (o.GetType() == typeof(SEMovieDisplay))
			{
				SEOpenDialog ofd = new SEOpenDialog();
				ofd.SetFilter(Properties.Resources.FilterVideos);
				if (ofd.Show())
				{
					// The audio form supplies the output file, its size and whether it has sound.
					// If it is cancelled, or no object matches, the movie is unchanged but
					// properties are still refreshed below.
					VideoSelectAudioForm f = new VideoSelectAudioForm(ofd.Filename);
					if (f.ShowModal())
					{
						// update GUI
						string newfilename = f.OutName;
						SEMovieDisplay sem = (SEMovieDisplay)o;
						sem.Filename = newfilename;
						// update Control
						foreach (SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
						{
							if (o.ID == obj.ID)
							{
								SEMovieObject movie = (SEMovieObject)obj;
								movie.Filename = newfilename;
								movie.MovieWidth = f.MovieOutWidth;
								movie.MovieHeight = f.MovieOutHeight;
								Log.WriteInFile("Tab:: 1 Movie Width:" + f.MovieOutWidth);
								Log.WriteInFile("Tab:: 1 Movie Height:" + f.MovieOutHeight);
								movie.HasSound = f.HasSound;
								UpdateProperties();
								return;
							}
						}
					}
					UpdateProperties();
				}
			}
			else if (o.GetType() == typeof(SEText2DDisplay))
			{
				// update GUI
				SEText2DDisplay stxtd = (SEText2DDisplay)o;
				// The form opens at the mouse position and starts with the display's current text;
				// on confirm, the text is written to the document object found by ID.
				EnterTextForm ef = new EnterTextForm();
				ef.Location = MousePosition();
				ef.EditText = stxtd.Text;
				if (ef.ShowModal())
				{
					// update Control
					foreach (SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
					{
						if (o.ID == obj.ID)
						{
							SEText2DObject stxto = (SEText2DObject)obj;
							stxto.Text = ef.EditText;
							UpdateProperties();
							return;
						}
					}
				}
			}
			else if (o.GetType() == typeof(SEText3DDisplay))
			{
				// update Control
				foreach (SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
				{
					if (o.ID == obj.ID)
					{
						SEText3DObject stxto = (SEText3DObject)obj;
						// Unlike the 2D case, this form starts with the document object's Text
						// rather than the display's.
						EnterTextFormSingleLine ef = new EnterTextFormSingleLine();
						ef.Location = MousePosition();
						ef.EditText = stxto.Text;
						if (ef.ShowModal())
						{
							stxto.Text = ef.EditText;
							UpdateProperties();
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies each listed display's ZOrder onto the document objects with the same ID. Every
		/// document object is checked for every display, so the work is list size times object
		/// count.
		/// </summary>
		public void OnObjectContextMenu(List<SEObjectDisplay> oList, int nIndex)
		{
			// update Control
			foreach (SEObjectDisplay o in oList)
			{
				foreach (SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
				{
					if (o.ID == obj.ID)
					{
						obj.ZOrder = o.ZOrder;
					}
				}
			}
		}

		/// <summary>
		/// Same z-order copy as OnObjectContextMenu.
		/// </summary>
		public void OnUpdateZOrder(List<SEObjectDisplay> oList)
		{
			foreach (SEObjectDisplay o in oList)
			{
				foreach (SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
				{
					if (o.ID == obj.ID)
					{
						obj.ZOrder = o.ZOrder;
					}
				}
			}
		}

		/// <summary>
		/// Creates an object of the requested type at (x, y) on the current slide; for _NONE it
		/// clones the object whose ID is given in data. The new object gets a z-order one above the
		/// highest on that slide. It is then appended to Objects, the view is rebuilt and the
		/// object is selected. The in-memory log is reset at both ends, so these entries last only
		/// for the duration of the call.
		/// </summary>
		public void OnAddObject(int objType, int x, int y, string data)
		{
			Log.Reset();
			Log.Write("OnAddObject...");
			Log.Write("Type: " + objType);
			Log.Write("x: " + x);
			Log.Write("y: " + y);
			Log.Write("data: " + data);

			SEObject o = null;

			// The undo snapshot is taken before any change; recording then stays frozen until the
			// rebuild is done.
			SEFile.SaveUndoState();
			SEFile.FreezeUndoState();

            switch (objType)
			{
				// With a file path in data, the image is resized and its filename and sizes
				// copied; without data the image object is created empty.
				case (int)SEObjectTypes._IMAGE:
					o = new SEImageObject(MainForm.Instance().getCurrentDoc().GetNextFreeObjectID());
					if (data != null && data != "")
					{
						string newfilename = GeneralTool.GetFilename(data);
						GeneralTool.TImageInfo i = GeneralTool.ResizeImageEx(data, newfilename);
						((SEImageObject)o).Filename = i.filename;
						((SEImageObject)o).RealHeight = i.h;
						((SEImageObject)o).RealWidth = i.w;
						((SEImageObject)o).TotalHeight = i.ht;
						((SEImageObject)o).TotalWidth = i.wt;
					}
					break;
				case (int)SEObjectTypes._MOVIE:
					// A movie with data is created only if the audio form is confirmed; cancelling
					// leaves o null, so nothing is added or selected.
					if (data != null && data != "")
					{
						VideoSelectAudioForm f = new VideoSelectAudioForm(data);
						if (f.ShowModal())
						{
							o = new SEMovieObject(MainForm.Instance().getCurrentDoc().GetNextFreeObjectID());
							((SEMovieObject)o).Filename = f.OutName;
							((SEMovieObject)o).MovieWidth = f.MovieOutWidth;
							((SEMovieObject)o).MovieHeight = f.MovieOutHeight;
							((SEMovieObject)o).HasSound = f.HasSound;
						}
					}
					else
					{
						// this is the click without key feature, we don't want to open a popup at the beggining of the program
						o = new SEMovieObject(MainForm.Instance().getCurrentDoc().GetNextFreeObjectID());
					}
					break;
				// When data is present it becomes the initial text.
				case (int)SEObjectTypes._TEXT2D:
					o = new SEText2DObject(MainForm.Instance().getCurrentDoc().GetNextFreeObjectID());
					if (data != null && data != "")
					{
						((SEText2DObject)o).Text = data;
					}
			            			
					break;
				case (int)SEObjectTypes._TEXT3D:
					o = new SEText3DObject(MainForm.Instance().getCurrentDoc().GetNextFreeObjectID());
					break;
				case (int)SEObjectTypes._CUBE:
					o = new SECubeObject(MainForm.Instance().getCurrentDoc().GetNextFreeObjectID());
					break;
				// data holds the source object's ID as a decimal integer, and int.Parse throws on
				// null, empty or non-numeric data. The source is looked for first among the
				// document's objects, then in the clipboard object, then in the last deleted
				// object, and the first match is cloned.
				case (int)SEObjectTypes._NONE:
					int refID = int.Parse(data);
					foreach (SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
					{
						if (refID == obj.ID)
						{
							o = obj.clone();
							// This break leaves only the foreach, not the switch.
							break;
						}
					}
					if (o == null && MainForm.Instance().getCurrentDoc().ClipboardObject != null && MainForm.Instance().getCurrentDoc().ClipboardObject.ID == refID)
					{
						o = MainForm.Instance().getCurrentDoc().ClipboardObject.clone();
					}
					if (o == null && MainForm.Instance().getCurrentDoc().LastDeletedObject != null && MainForm.Instance().getCurrentDoc().LastDeletedObject.ID == refID)
					{
						o = MainForm.Instance().getCurrentDoc().LastDeletedObject.clone();
					}
					// SlideID is assigned before GetNextClickOrder receives the clone, so the call
					// sees the target slide rather than the source object's slide.
					if (o != null && o.StartOffset < 0) // click only
					{
						o.SlideID = MainForm.Instance().getCurrentDoc().Slides[_currentSlide].ID;
						o.StartOffset_internalForClickOrder = // so that objects are displayed in the same order as in the viewport
							SEFile.GetNextClickOrder( o );
					}
					break;
            }
            if (o != null)
            {
                o.X = x;
                o.Y = y;
                o.SlideID = MainForm.Instance().getCurrentDoc().Slides[_currentSlide].ID;

                // The z-order is one above the highest on the same slide. Existing orders 0, 3 and
                // 1 give 4; an empty slide gives -1 + 1 = 0. Objects on other slides are ignored.
                int i = -1;
                foreach (SEObject co in MainForm.Instance().getCurrentDoc().Objects)
                {
                    if (co.ZOrder >= i && co.SlideID == o.SlideID)
                        i = co.ZOrder;
                }
                o.ZOrder = i + 1;

                MainForm.Instance().getCurrentDoc().Objects.Add(o);
            }
            // The rebuild runs even when no object was created.
            UpdateCtrl();

            SEFile.UnfreezeUndoState();

            // Selection happens after the rebuild, because UpdateCtrl clears the container first.
            if (o != null)
            {
                _container.SelectObject(o, false, _currentSlide, o.ID);
                o.SetListener(this);
            }

            Log.Reset();
		}

		/// <summary>
		/// Finds the display's object on the current slide and makes it the document's clipboard
		/// object. Its ID goes on SEClipboard as SEOBJECT text, the same decimal form OnAddObject's
		/// _NONE case parses.
		/// </summary>
		public void OnObjectToClipboard(SEObjectDisplay o)
		{
			if (o == null)
			{
				return;
			}
			foreach (SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
			{
				if (obj.SlideID == MainForm.Instance().getCurrentDoc().Slides[_currentSlide].ID && obj.ID == o.ID)
				{
					MainForm.Instance().getCurrentDoc().ClipboardObject = obj;
					SEForms.Clipboard.SEClipboard.AddObject(SEForms.Clipboard.SEClipboardType.SEOBJECT, obj.ID.ToString());
					break;
				}
			}
		}

		/// <summary>
		/// Reuses the container's delete button handler, passing a null sender and null args.
		/// </summary>
		public void RemoveSelectedObject()
		{
			_container.deleteButton_Click(null, null);
		}
		
		/// <summary>
		/// Removes the object with the display's ID from the current slide, keeping it as
		/// LastDeletedObject when bStoreObject is true so a later _NONE add can clone it. The
		/// selection moves to the object on the same slide listed just before it in Objects, or is
		/// cleared when it was the first.
		/// </summary>
		public void OnRemoveObject(SEObjectDisplay o, bool bStoreObject)
		{
			if (o == null)
			{
				return;
			}

			SEFile.SaveUndoState();
			SEFile.FreezeUndoState();
			SEObject oo = null;
			foreach (SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
			{
				if (obj.SlideID == MainForm.Instance().getCurrentDoc().Slides[_currentSlide].ID)
				{
					if (obj.ID == o.ID)
					{
						if (bStoreObject)
							MainForm.Instance().getCurrentDoc().LastDeletedObject = obj;
						// This is the same instance kept as LastDeletedObject, so the reset also
						// applies there, and a later clone of it skips the click-only branch in
						// OnAddObject.
						if (obj.StartOffset < 0)
							obj.StartOffset = 0;
						// The break right after Remove stops enumerating the collection that has
						// just changed.
						MainForm.Instance().getCurrentDoc().Objects.Remove(obj);
						break;
					}
					else
					{
						oo = obj;
					}
				}
			}
			if (oo != null)
			{
				_container.SelectObject(oo, false, _currentSlide, _container.GetSelectedObject()); // set focus on previous element
				oo.SetListener(this); // restor properties listener
			}
			else
			{
				_container.SelectObject(null, true, _currentSlide, _container.GetSelectedObject());
			}

			// The selection is set before the rebuild; UpdateCtrl reads it back through
			// GetSelectedObject and selects that object again.
			UpdateCtrl();

			SEFile.UnfreezeUndoState();
		}

		/// <summary>
		/// A null display clears the selection; otherwise the document object with the same ID is
		/// selected and takes this tab as its listener.
		/// </summary>
		public void OnSelectObject(SEObjectDisplay o)
		{
			if (o == null)
			{
				_container.SelectObject(null, true, _currentSlide, _container.GetSelectedObject());
				return;
			}
			foreach (SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
			{
				if (o.ID == obj.ID)
				{
					_container.SelectObject(obj, true, _currentSlide, _container.GetSelectedObject());
					obj.SetListener(this); // restor properties listener
					break;
				}
			}
		}

		/// <summary>
		/// Redraws the changed object unless a properties refresh is running.
		/// </summary>
		public void OnAttributeChange(SEObject obj)
		{
			if (_disablePropertiesUpdate)
			{
				return;
			}

			if (obj != null)
			{
				_container.RefreshObject(obj);
			}
		}
		
		/// <summary>
		/// Writes the container's transition settings back to the current slide, converting seconds
		/// to whole milliseconds by truncation: 2.75f gives 2750 and 0.0019f gives 1. Nothing
		/// happens when no valid slide is shown.
		/// </summary>
		public void OnSlideInfoChange(bool k, bool t, float time)
		{
			if (_currentSlide == -1 || _currentSlide >= MainForm.Instance().getCurrentDoc().Slides.Count)
			{
				return;
			}

			SEFile.SaveUndoState();
			int ms = (int)(time * 1000.0f);
			MainForm.Instance().getCurrentDoc().Slides[_currentSlide].KeyTransition = k;
			MainForm.Instance().getCurrentDoc().Slides[_currentSlide].TimeTransition = t;
			MainForm.Instance().getCurrentDoc().Slides[_currentSlide].Duration = ms;
		}

		/// <summary>
		/// The background overloads pass every argument straight to the container.
		/// </summary>
		public void setBackColor(Color c, string image, int w, int h, int mode, string fimage, int fw, int fh, int fmode)
		{
			_container.setBackColor(c, image, w, h, mode, fimage, fw, fh, fmode);
		}

		public void setBackColor(Color c, Image img, string fimage, int fw, int fh, int fmode)
		{
			_container.setBackColor(c, img, fimage, fw, fh, fmode);
		}

		public void setBackColor(Color c, Image img, int bmode, string fimage, int fw, int fh, int fmode)
		{
			_container.setBackColor(c, img, bmode, fimage, fw, fh, fmode);
		}

		public Bitmap GetBackground()
		{
			return _container.GetBackground();
		}

		public Bitmap GetPreview()
		{
			return _container.GetPreview();
		}

        // for thumbnails
		public Bitmap GetThumbnail()
		{
			return _container.GetThumbnail();
		}

		public void CleanResources()
		{
			_container.CleanResources();
		}
		
		#endregion
	}
}
