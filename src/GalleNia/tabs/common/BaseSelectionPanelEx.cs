/*
 * Lays out a vertical title label, a BackgroundList, a properties box and a download link, and
 * serves as the list's listener. Subclasses supply the slide's current type, its base-form
 * fallback and the settings control for a pick; the defaults here return null. Setting
 * CurrentSlide moves the list to that slide's background, first by exact match and then by the
 * base form. User picks arrive through OnSelection, which saves undo state before the subclass
 * changes the slide. CurrentFile must be set before CurrentSlide gets any value other than -1,
 * because the subclass reads the file during selection.
 */
using System;
using System.IO;
using System.Drawing;
using GalleNia.Tools;
using SEForms.Forms;
using GalleNia.DataHandling;
using System.Windows.Forms;

namespace GalleNia.tabs.common
{
    class BaseSelectionPanelEx
        : SEPanel
        , BackgroundListListener
    {
        private SELabel _verticalLabel = new SELabel(SELabel.LabelType.VERTICAL);
        private SEPanel _propertiesBox = new SEPanel();
        private SELabel _noProperties = new SELabel();
        private SELinkLabel _moreBackgroundLabel = new SELinkLabel();
        /// <summary>
        /// Records whether a settings control is shown; updateLayout sizes the list from it.
        /// </summary>
        private bool _displayProperties = true;
        private BackgroundList _listview;
        private SEFile _currentFile;
        private int _currentSlide;

        protected string Title
        {
            set
            {
                _verticalLabel.Text = value;
            }
        }

        /// <summary>
        /// -1 means no slide: every child is hidden and the skin background image fills the panel.
        /// Any other value shows the children and selects the slide's background.
        /// </summary>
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
                    _moreBackgroundLabel.Visible = false;
                    BackgroundImage = SESkin.BackgroundBGImage;
                    BackgroundImageLayout = TBackgroundImageLayout.STRETCH;
                }
                else
                {
                    _listview.Visible = true;
                    _verticalLabel.Visible = true;
                    _propertiesBox.Visible = true;
                    _noProperties.Visible = true;
                    _moreBackgroundLabel.Visible = true;

                    BackgroundImage = null;

                    // selection
                    BackgroundList.BGThumbnail item = GetSelectedType();
                    // If the exact stored type and parameters match nothing, the base form is
                    // tried. In BackgroundSelectionPanel that step also rewrites the stored type
                    // ID, and the second result is ignored.
                    bool success = SetSelectedItem(item);
                    if (!success)
                    {
                        item = GetBaseSelectedType();
                        SetSelectedItem(item);
                    }
                }
            }
        }

        public SEFile CurrentFile
        {
            get
            {
                return _currentFile;
            }
            set
            {
                _currentFile = value;
            }
        }

        public BaseSelectionPanelEx(string titleChoice, string titleSettings, Image icon)
            : base()
        {
            _verticalLabel.Text = titleChoice; ;
            // This panel is passed as the listener. Setting Directory right away loads every
            // category from disk, before setLayout positions the list.
            _listview = new BackgroundList(this);
            _listview.Directory = MainForm.BackgroundFullPath;

            _verticalLabel.Image = icon;
            _noProperties.Text = Properties.Resources.NotAvailableInTrial;
            _moreBackgroundLabel.Text = Properties.Resources.DownloadMoreBackground;
            _moreBackgroundLabel.Url = "http://www.backgrounds-provider.example/backgrounds";

            setLayout();

            Resize += new EventHandler(BaseSelectionPanel_Resize);
        }

        private void BaseSelectionPanel_Resize(object sender, EventArgs e)
        {
            OnResize();
        }

        /// <summary>
        /// Puts the properties box in the bottom 300 pixels and gives the list what is left, then
        /// updateLayout resizes the list again from _displayProperties using DPI-scaled margins.
        /// </summary>
        protected virtual void OnResize()
        {
            Size size = Size;
            _verticalLabel.Location = new Point(0, 0);
            _verticalLabel.Size = new Size(70, size.Height + 1);

            _listview.Location = new Point(70, 0);
            _listview.Size = new Size(size.Width - 70, size.Height - 300);

            _propertiesBox.Location = new Point(70, size.Height - 300);
            _propertiesBox.Size = new Size(size.Width - 70, 300);

            _propertiesBox.BackgroundImage = SESkin.BackgroundBGImage;
            _propertiesBox.BackgroundImageLayout = TBackgroundImageLayout.STRETCH;

            _noProperties.Location = new Point(0, _propertiesBox.Size.Height / 2 - 15);
            _noProperties.Size = new Size(_propertiesBox.Size.Width, 30);

            _moreBackgroundLabel.Location = new Point(80, size.Height - 20);

            updateLayout();
        }

        /// <summary>
        /// Takes 5 from the stored type ID, so 47 becomes 42. Assigning CurrentSlide again reruns
        /// the selection so the list and properties box follow the new ID.
        /// </summary>
        public void OnCustomize()
        {
            // save change in slide color (because backgrounds alwas load default profile)
            int slideColor = _currentFile.Slides[CurrentSlide].BackgroundID;
            SEBackground bg = _currentFile.getBackground(slideColor);
            bg.TypeID -= 5;	// to allwys save in customizable state

            CurrentSlide = _currentSlide; // reload properties
        }

        /// <summary>
        /// Ignores events that leave no selection. The undo state is saved before OnSelectionChange
        /// writes the new type into the slide's background.
        /// </summary>
        public void OnSelection()
        {
            if (_listview.Selection == null)
            {
                return;
            }

            SEFile.SaveUndoState();

            SEControl ctr = OnSelectionChange(_listview.Selection);
            // Each pick replaces the box's content, including the "not available" label added by
            // setLayout. A null control hides the box and lets the list grow.
            _propertiesBox.ClearControls();
            if (ctr != null)
            {
                ctr.Location = new Point(10, 20);
                _propertiesBox.Add(ctr);
                _propertiesBox.Visible = true;
                _displayProperties = true;
            }
            else
            {
                _propertiesBox.Visible = false;
                _displayProperties = false;
            }
            updateLayout();
        }

        /// <summary>
        /// Runs once from the constructor, while the panel may still have no size; OnResize sets
        /// the real sizes later. The "not available" label starts as the box's only child.
        /// </summary>
        private void setLayout()
        {
            // position control
            Size size = Size;
            _verticalLabel.Location = new Point(0, 0);
            _verticalLabel.Size = new Size(70, size.Height);

            _listview.Location = new Point(70, 0);
            int saveBtnHeight = GeneralTool.ConvertUsingDPIY(315);
            int saveBtnWidth = GeneralTool.ConvertUsingDPIX(70);
            _listview.Size = new Size(size.Width - saveBtnWidth, size.Height - saveBtnHeight);

            _propertiesBox.Location = new Point(75, size.Height - 300);
            _propertiesBox.Size = new Size(size.Width - 80, 280);

            Add(_verticalLabel);
            Add(_propertiesBox);
            Add(_listview);
            Add(_moreBackgroundLabel);

            _noProperties.Location = new Point(0, 0);
            _noProperties.Size = _propertiesBox.Size;
            _propertiesBox.ClearControls();
            _noProperties.Size = _propertiesBox.Size;
            _propertiesBox.Add(_noProperties);

            _moreBackgroundLabel.Location = new Point(80, size.Height - 20);
            _moreBackgroundLabel.Size = new Size(size.Width - 100, 15);
        }

        /// <summary>
        /// With a settings control shown, the list leaves a DPI-scaled 315 pixels at the bottom;
        /// without one, it leaves only 25 pixels for the download link.
        /// </summary>
        private void updateLayout()
        {
            Size size = Size;
            int saveBtnWidth = GeneralTool.ConvertUsingDPIX(70);
            if (_displayProperties)
            {
                int saveBtnHeight = GeneralTool.ConvertUsingDPIY(315);
                _listview.Size = new Size(size.Width - saveBtnWidth, size.Height - saveBtnHeight);
            }
            else
            {
                _listview.Size = new Size(size.Width - saveBtnWidth, size.Height - 25);
            }
        }

        /// <summary>
        /// The list is set with _onSetMethod on, so no OnSelection runs. The settings control is
        /// built here instead, with no undo state saved. The slide's own item is passed, not the
        /// list's thumbnail, so the stored parameters are written back unchanged.
        /// </summary>
        protected bool SetSelectedItem(BackgroundList.BGThumbnail item)
        {
            bool success = _listview.setSelection(item);
            if (!success) return false;
            if (_listview.Selection == null) return false;

            SEControl ctr = OnSelectionChange(item);
            _propertiesBox.ClearControls();
            if (ctr != null)
            {
                ctr.Location = new Point(10, 20);
                _propertiesBox.Add(ctr);
                _propertiesBox.Visible = true;
                _displayProperties = true;
            }
            else
            {
                _propertiesBox.Visible = false;
                _displayProperties = false;
            }
            updateLayout();

            return true;
        }

        protected virtual BackgroundList.BGThumbnail GetSelectedType()
        {
            return null;
        }

        protected virtual BackgroundList.BGThumbnail GetBaseSelectedType()
        {
            return null;
        }

        /// <summary>
        /// Subclasses return the settings control for the picked item, or null to hide the
        /// properties box.
        /// </summary>
        protected virtual SEControl OnSelectionChange(BackgroundList.BGThumbnail item)
        {
            return null;
        }
    }
}
