/*
 * Shows a selection panel with a 70-pixel vertical title strip on the left, a list view above, and
 * a 300-pixel properties area below. Subclasses fill the list with addItem and override
 * GetSelectedType and OnSelectionChange to supply the current id and its settings panel. A user
 * selection saves undo state and swaps the properties content, while SetSelectedItem does the same
 * without saving undo. Setting CurrentSlide to -1 hides every child and shows the skin background
 * instead.
 */
using System;
using System.Drawing;
using SEForms.Forms;
using GalleNia.DataHandling;
using f = GalleNia.Properties.Resources;

namespace GalleNia.tabs.common
{
	class BaseSelectionPanel : SEPanel
	{

		protected SEListView _listview;

		protected SELabel _verticalLabel = new SELabel(SELabel.LabelType.VERTICAL);
		protected SEPanel _propertiesBox = new SEPanel();
		protected SELabel _noProperties = new SELabel();

		private SEFile _currentFile;
		private int _currentSlide;
		private bool _inSetSelection = false;

		/// <summary>
		/// Static font used by iconToTrial, reloaded each time a panel is constructed.
		/// </summary>
		static private Font _font;

		protected string Title
		{
			set 
			{
				_verticalLabel.Text = value;
			}
		}

		public int CurrentSlide
		{
			get 
			{
				return _currentSlide;
			}
			set 
			{
				_currentSlide = value;
				
				if (_currentSlide == -1)
				{
					_listview.Visible = false;
					_verticalLabel.Visible = false;
					_propertiesBox.Visible = false;
					_noProperties.Visible = false;

					this.BackgroundImage = SESkin.BackgroundBGImage;
					this.BackgroundImageLayout = TBackgroundImageLayout.STRETCH;
				}
				else 
				{
					_listview.Visible = true;
					_verticalLabel.Visible = true;
					_propertiesBox.Visible = true;
					_noProperties.Visible = true;
					this.BackgroundImage = null;

					// Any slide other than -1 reselects whatever item the subclass reports for it.
					int type = GetSelectedType();
					SetSelectedItem(type);
				}
			}
		}

		public BaseSelectionPanel(string titleChoice, string titleSettings, Image icon) : base()
		{
			_font = GeneralTool.LoadFont(7, true, false);

			_verticalLabel.Text = titleChoice;
			_listview = new SEListView();

			_verticalLabel.Image = icon;

			_noProperties.Text = f.NotAvailableInTrial;
			_noProperties.Alignment = SELabel.Align.CENTER;
			_noProperties.AutoSize = false;

			setLayout();

			_listview.SelectionChanged += new EventHandler(OnSelectedIndexChanged);

			this.Resize += new EventHandler(BaseSelectionPanel_Resize);
		}

		public SEFile CurrentFile
		{
			set 
			{
				_currentFile = value;
			}
			get 
			{
				return _currentFile;
			}	
		}

		private void BaseSelectionPanel_Resize(object sender, EventArgs e)
		{
			OnResize();
		}

		/// <summary>
		/// Example: at 400x600 the list is 330x300 at (70,0), the properties area is 330x300 at
		/// (70,300), and the unavailable label sits at y 135 with a height of 30.
		/// </summary>
		protected virtual void OnResize()
		{
			Size size = Size;

			_verticalLabel.Location = new Point(0,0);
			_verticalLabel.Size = new Size(70,size.Height + 1);

			_listview.Location = new Point(70,0);
			_listview.Size = new Size(size.Width - 70, size.Height - 300);

			_propertiesBox.Location = new Point(70, size.Height - 300);
			_propertiesBox.Size = new Size (size.Width - 70, 300);

			_propertiesBox.BackgroundImage = SESkin.BackgroundBGImage;
			_propertiesBox.BackgroundImageLayout = TBackgroundImageLayout.STRETCH;

			_noProperties.Location = new Point(0, _propertiesBox.Size.Height/2 - 15);
			_noProperties.Size = new Size(_propertiesBox.Size.Width,30);
		}

		private void OnSelectedIndexChanged(object sender, System.EventArgs e)
		{
			// -1 means nothing is selected, so the properties area is left as it is.
			if (_listview.Selected == (-1))
				return;

			// Programmatic selection sets _inSetSelection, so only user changes record an undo
			// state.
			if (!_inSetSelection)
				SEFile.SaveUndoState();

			SEPanel panel = OnSelectionChange(_listview.Selected);
					
			_propertiesBox.ClearControls();
			if (panel != null)
			{
				panel.Location = new Point(10,20);
				_propertiesBox.Add(panel);
			}
			else 
			{
				_propertiesBox.Add(_noProperties);
			}
		}

		protected virtual void setLayout()
		{
			Add(_verticalLabel);
			Add(_propertiesBox);
			Add(_listview);

			_propertiesBox.ClearControls();
			_propertiesBox.Add(_noProperties);
		}

		protected void addItem(int id, string name, Image icon, bool fullOnly)
		{
			if (fullOnly)
			{
				icon = iconToTrial(icon);
			}

			_listview.Add(id,name,icon);
		}

		/// <summary>
		/// Draws directly onto the given image and returns that same object, so the caller's image
		/// is changed. A half-transparent white block fills 78x58 from (1,1), then the unavailable
		/// text is drawn over it.
		/// </summary>
		protected Image iconToTrial(Image im)
		{
			Graphics gr = Graphics.FromImage(im);
			Brush whiteFill = new SolidBrush(Color.FromArgb(128,255,255,255));
			gr.FillRectangle(whiteFill,1,1,78,58);

			Rectangle r = new Rectangle(1,10,78,58);
			gr.DrawString(f.NotAvailable + " " + f.InTrialVersion, _font, Brushes.Black , r, StringFormat.GenericDefault);

			gr.Dispose();

			return im;
		}

		/// <summary>
		/// The flag covers the direct handler call and any SelectionChanged event raised by
		/// assigning Selected, so no undo state is saved for this change.
		/// </summary>
		protected void SetSelectedItem(int id)
		{
			_inSetSelection = true;

			_listview.Selected = id;
			
			OnSelectedIndexChanged(null, null);

			SEPanel panel = OnSelectionChange(id);
					
			_propertiesBox.ClearControls();
			if (panel != null)
			{
				panel.Location = new Point(10,20);
			
				_propertiesBox.Add(panel);
			}
			else
			{
				// With no panel, the unavailable label is stretched to the full properties area
				// instead of the 30-pixel strip set in OnResize.
				_noProperties.Size = _propertiesBox.Size;
				_propertiesBox.Add(_noProperties);
			}

			_inSetSelection = false;
		}

		/// <summary>
		/// Default -1 gives no preselection; subclasses return the id to select.
		/// </summary>
		protected virtual int GetSelectedType()
		{
			return -1;
		}

		/// <summary>
		/// Returning null shows the unavailable label in place of a settings panel.
		/// </summary>
		protected virtual SEPanel OnSelectionChange(int id)
		{
			return null;
		}

	}
}
