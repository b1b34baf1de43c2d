/*
 * Builds the slide editing screen: the slide view in a scroll panel, a row of command icons, a
 * delete button and a side panel with slide timing controls, an object picker combo and a property
 * grid. The container registers itself as the slide view's listener and passes each view event on
 * to every registered SESlideViewContainerListener. Selection made elsewhere comes in through
 * SelectObject, which updates the property grid, the view, the delete button and the combo. A
 * command icon released before a 200 ms timer fires adds an object at the banner centre, while a
 * longer hold starts a drag-and-drop. The constructor depends on InitializeComponent running
 * first, because that method creates the panels and controls the rest of the constructor
 * configures.
 */
using SEForms.Forms;
using System.Collections.Generic;
using System;
using System.Drawing;
using SEForms.Clipboard;
using GalleNia.SEControls.SEPropertyGrid;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.Tools;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    public class SESlideViewContainer : SEPanel, SESlideViewListener
    {
        /// <summary>
        /// These three lists run in parallel, with one entry per command icon at the same index;
        /// AddCommandIcon appends to all three together, so their counts always match.
        /// </summary>
        private List<int> _idList = new List<int>();
        private List<SEImageButton> _iconList = new List<SEImageButton>();
        private List<SEClipboardType> _dropTagList = new List<SEClipboardType>();

        private SEButton _deleteButton;
        private SEPictureBox _bottomLabel;
        private SEPropertyControl _properties;
        private SEScrollControl _propertiesScroll = new SEScrollControl();

        /// <summary>
        /// Holds the icon pressed on mouse down. The mouse-up and timer handlers both clear it, so
        /// a null here means the press has already been handled.
        /// </summary>
        private object _clickSource;
        /// <summary>
        /// A one-shot timer that separates a click from a drag. It is enabled on mouse down and
        /// disabled when it fires or when the mouse comes up.
        /// </summary>
        private SETimer _timer = new SETimer();

        /// <summary>
        /// While this is true, _selectedObjectCombo_Clicked returns at once. UpdateObjectCombo sets
        /// it for the length of the refill and clears it afterwards. The click handler also sets
        /// it, so further combo clicks are ignored until the next UpdateObjectCombo call.
        /// </summary>
        private bool _selectedObjectComboOnListener;

        private SEPanel _propertiesPanel;
        private SELabel _labelObject;
        private SELabel _labelSlide;


        private SEScrollControl _viewPanel;
        private SESlideView _seSlideView;

        private SELabel _labelTime;
        private SENumericUpDown _numericTime;
        private SECheckBox _checkBoxTime;
        private SECheckBox _checkBoxClick;

        private SETimer _displayInfoTimer = new SETimer();

        /// <summary>
        /// Shows the total duration on each timer tick; updateBannerSize also writes the banner
        /// size here, and the next tick overwrites it within 500 ms.
        /// </summary>
        private SELabel _infoLabel = new SELabel(SEForms.Forms.SELabel.LabelType.ANTIALIAS);
        private SEComboBox _selectedObjectCombo;


        /// <summary>
        /// Every view event and slide setting change is forwarded to each entry, in the order
        /// listeners were added.
        /// </summary>
        private List<SESlideViewContainerListener> _listeners = new List<SESlideViewContainerListener>();


        //================================================================================
        //The view width/height ratio on create-design
        public float Ratio
        {
            set
            {
                // Only passes the value to the view and does not trigger a new layout, unlike the
                // banner size setters.
                _seSlideView.Ratio = value;
            }
        }

        public bool NeedKeyEvents
        {
            get
            {
                // Key input is wanted while the time box has focus; otherwise the property grid
                // decides.
                if (_numericTime.Focused)
                    return true;
                else
                    return _properties.NeedKeyEvents;
            }
        }

        public int BannerWidth
        {
            set 
            {
                _seSlideView.BannerWidth = value;
                // A new banner width changes the scaled preview, so the view panel is resized and
                // re-centred right away.
                updateBannerSize();
            }
        }

        public int BannerHeight
        {
            set
            {
                _seSlideView.BannerHeight = value;
                updateBannerSize();
            }
        }

        /// <summary>
        /// Uses the fill layout for the whole container.
        /// </summary>
        public SESlideViewContainer()
            : base((int)Layouts.FILL_LAYOUT)
        {
            Log.WriteInFile("SESlideViewContainer()(1)");

            InitializeComponent();
            
            Log.WriteInFile("SESlideViewContainer()(2)");
            
        
            //----------------------------------------

            BackColor = SESkin.MainBGColor;
        
            //----------------------------------------
        

            //Delete button
            _deleteButton = new SEButton();
            // The delete button has a fixed 170x40 size that is not DPI-scaled, unlike the side
            // panel width used in the layout code.
            int w = 170;
            int h = 40;
            _deleteButton.AutoSize = false;
            _deleteButton.SquareButton = true;
            _deleteButton.Image = Properties.Resources.trashcan24;
            _deleteButton.Text = Properties.Resources.deleteObjectButtonLabel;
            _deleteButton.Size = new Size(w, h);
            // Stays disabled until a selection, click-add or drop reports an object.
            _deleteButton.Enabled = false;

            _deleteButton.Clicked += new EventHandler(deleteButton_Click);

            _deleteButton.Skinned = true;

            Add(_deleteButton);

            //----------------------------------------
            _bottomLabel = new SEPictureBox();

            _bottomLabel.Image = Properties.Resources.dragdrop;

            _bottomLabel.Size = Properties.Resources.dragdrop.Size;
            Add(_bottomLabel);

            Log.WriteInFile("SESlideViewContainer()(4)");
            

            //----------------------------------------

            //Properties control

            _properties = new SEPropertyControl();
            int pw = GeneralTool.ConvertUsingDPIX(3);
            int ph = GeneralTool.ConvertUsingDPIY(156);
            pw = _propertiesPanel.Size.Width - pw;
            ph = _propertiesPanel.Size.Height - ph;

            // The property grid sits inside its own scroll control; the resize handler gives that
            // scroll control its position and size.
            _propertiesScroll.InnerView = _properties;
            _properties.BackColor = SESkin.PropertiesBGColor;
            _propertiesScroll.BackColor = SESkin.PropertiesBGColor;
            _propertiesPanel.Add(_propertiesScroll);

            Log.WriteInFile("SESlideViewContainer()(5)");

            _properties.Location = new Point(0, 0);
            _properties.SelectedItem = null;

            // Once registered, the view's callbacks such as OnObjectMove and OnDropObject arrive
            // on this container.
            _seSlideView.AddListener(this);

            //----------------------------------------

            _checkBoxClick.Text = Properties.Resources.LabelSlideKeyTransition;
            _checkBoxTime.Text = Properties.Resources.LabelSlideTimeTransition;
            _labelTime.Text = Properties.Resources.LabelSlideTimeTransitionLabel;
            // The time label and box remain disabled until the time checkbox is checked.
            _labelTime.Enabled = false;
            _numericTime.Enabled = false;

            _labelSlide.Text = Properties.Resources.LabelGradientSlide;
            _labelObject.Text = Properties.Resources.LabelGradientObject;
            //-------------------------------

            _displayInfoTimer.Interval = 500;
            // Runs for the lifetime of the container and refreshes the duration label every 500
            // ms.
            _displayInfoTimer.Tick += new EventHandler(_displayInfoTimer_Tick);
            _displayInfoTimer.Enabled = true;

            //Clipboard
            _timer.Enabled = false;
            // 200 ms is the hold threshold: a mouse-up before it fires counts as a click, and a
            // later one comes after the drag has started.
            _timer.Interval = 200;
            _timer.Tick += new EventHandler(OnTimerClick);

            Log.WriteInFile("SESlideViewContainer()(6)");
        }

        /// <summary>
        /// Splits the document's total time into hours, minutes and seconds. For example, 3,725,000
        /// becomes 3725 s, then 1 h with 125 s left, then 2 min and 5 s, which shows as "01:02:05".
        /// </summary>
        void _displayInfoTimer_Tick(object sender, EventArgs e)
        {
            
            int totalTime = MainForm.Instance().getCurrentDoc().getTotalTime();
            // A total of zero shows a dash instead of 00:00:00.
            if (totalTime == 0)
                _infoLabel.Text = Properties.Resources.Duration + ": -";
            else
            {

                // Integer division drops the leftover milliseconds, so 1999 shows as one second.
                int totalSecs = totalTime / 1000;
                int foo = totalSecs / 3600;
                totalSecs -= foo * 3600;
                int hours = foo;
                foo = totalSecs / 60;
                totalSecs -= foo * 60;
                int mins = foo;
                int secs = totalSecs;
                _infoLabel.Text = Properties.Resources.Duration + ": " + string.Format("{0:00}:{1:00}:{2:00}", hours, mins, secs);
            }
            
        }

        public Bitmap GetBackground()
        {
            return _seSlideView.GetBackground();
        }

        public Bitmap GetPreview()
        {
            return _seSlideView.GetPreview();
        }

        public Bitmap GetThumbnail()
        {
            return _seSlideView.GetThumbnail();
        }

        public void CleanResources()
        {           
            _seSlideView.CleanResources();
        }

        //================================================================================
        //SESlideViewListener Interface

        public void deleteButton_Click(object sender, EventArgs e)
        {
            // Deletes whatever the view has selected and passes false for bStoreObject; this goes
            // through OnObjectDelete to every listener's OnRemoveObject.
            OnObjectDelete(_seSlideView.SelectedObject, false);
        }

        private void OnCommandIconMouseDown(object sender, EventArgs e)
        {
            // Starts the hold timer; OnTimerClick or OnCommandIconMouseUp then decides between
            // dragging and a click-add.
            _clickSource = sender;
            _timer.Enabled = true;
        }

        private void OnCommandIconMouseUp(object sender, EventArgs e)
        {
            // If the timer has not fired, _clickSource is still set and the press counts as a
            // click.
            _timer.Enabled = false;
            if (_clickSource != null)
            {
                // Finds the icon's position in _iconList; if the sender is not found, idx ends up
                // equal to the list count.
                int idx = 0;
                foreach (SEImageButton button in _iconList)
                {
                    if (button == sender)
                    {
                        break;
                    }
                    idx++;
                }

                // The object type is the icon's position plus one, not the id given to
                // AddCommandIcon, so the third icon added always requests type 3.
                int objType = idx + 1;

                foreach (SESlideViewContainerListener listener in _listeners)
                {
                    // New objects go to the banner centre; for an 800x600 banner that is (400,
                    // 300), with no data.
                    listener.OnAddObject(objType, _seSlideView.BannerWidth / 2, _seSlideView.BannerHeight / 2, null);
                }

                _deleteButton.Enabled = true;
            }
            _clickSource = null;
        }

        private void OnTimerClick(object sender, EventArgs e)
        {
            // The hold lasted the full interval, so the press becomes a drag instead of a click.
            _timer.Enabled = false;
            int idx = 0;
            foreach (SEImageButton button in _iconList)
            {
                if (button == _clickSource)
                {
                    break;
                }
                idx++;
            }

            // Uses the drop tag stored at the icon's position; the dragged item carries only that
            // type, with an empty data string.
            SEClipboardType dType = _dropTagList[idx];
            SEClipboardItem item = new SEClipboardItem();
            item._type = dType;

            item._data = "";

            DoDragDrop(item);
            // Clearing the source makes the later mouse-up skip the click-add path.
            _clickSource = null;
        }

        private void _splitContainerHorizontal_Panel1_SizeChanged(object sender, EventArgs e)
        {               
            _seSlideView.Set43Size(_viewPanel.Size);
        }
        
        /// <summary>
        /// Sets the visibility of every icon registered with this id. Duplicate ids are all
        /// changed, and an unknown id changes nothing.
        /// </summary>
        public void ShowCommandIcon(int id, bool visible)
        {
            int i = 0;
            foreach (int item in _idList)
            {
                if (item == id)
                {
                    _iconList[i].Visible = visible;
                }
                i++;
            }
        }

        /// <summary>
        /// Icons are placed by the resize handler at 65 px steps from x = 5, so a new icon gets its
        /// position on the next resize. The order of these calls sets each icon's object type.
        /// </summary>
        public void AddCommandIcon(Image imageOn, Image imageOff, int id, SEClipboardType drop_tag, string tooltip)
        {
            //command icon for drag_drop

            SEImageButton button = new SEImageButton();

            button.OnImage = imageOn;
            button.OffImage = imageOff;

            button.BackColor = Color.Transparent;
            button.Size = new Size(60, 60);
            button.DragDropSource();
            button.MouseDown += new EventHandler(OnCommandIconMouseDown);
            button.MouseUp += new EventHandler(OnCommandIconMouseUp);
            Add(button);

            _idList.Add(id);
            _iconList.Add(button);
            _dropTagList.Add(drop_tag);

            button.Tooltip = tooltip;
        }

        public void CleanAll()
        {
            _seSlideView.CleanAll();
        }

        public void AddObject(SEObject o)
        {
            _seSlideView.AddObject(o);
        }

        public void RefreshObject(SEObject o)
        {
            _seSlideView.RefreshObject(o);
        }

        public void AddListener(SESlideViewContainerListener listener)
        {            
            _listeners.Add(listener);  
        }

        public void OnObjectMove(SEObjectDisplay o)
        {
            foreach (SESlideViewContainerListener listener in _listeners)
            {
                listener.OnObjectMove(o);
            }
        }

        public void OnObjectScale(SEObjectDisplay o)
        {
            foreach (SESlideViewContainerListener listener in _listeners)
            {
                listener.OnObjectScale(o);
            }
        }

        public void OnObjectRotate(SEObjectDisplay o)
        {
            foreach (SESlideViewContainerListener listener in _listeners)
            {
                listener.OnObjectRotate(o);
            }    
        }

        public void OnObjectDoubleClick(SEObjectDisplay o)
        {
            foreach (SESlideViewContainerListener listener in _listeners)
            {
                listener.OnObjectDoubleClick(o);
            }    
        }

        public void OnObjectContextMenu(List<SEObjectDisplay> o, int nIndex)
        {
            foreach (SESlideViewContainerListener listener in _listeners)
            {
                listener.OnObjectContextMenu(o, nIndex);
            }
        }

        public void OnUpdateZOrder(List<SEObjectDisplay> o)
        {
            foreach (SESlideViewContainerListener listener in _listeners)
            {
                listener.OnUpdateZOrder(o);
            }            
        }

        /// <summary>
        /// A drop on the view reaches listeners as OnAddObject, with the drop coordinates and the
        /// dragged data.
        /// </summary>
        public void OnDropObject(int objType, int x, int y, string data)
        {
            foreach (SESlideViewContainerListener listener in _listeners)
            {
                listener.OnAddObject(objType, x, y, data);
            }
            _deleteButton.Enabled = true;
        }

        public void OnObjectSelect(SEObjectDisplay o)
        {
            // The delete button is enabled exactly when the view reports a non-null selection.
            if (o == null)
            {
                _deleteButton.Enabled = false;
            }
            else
            {
                _deleteButton.Enabled = true;
            }

            foreach (SESlideViewContainerListener listener in _listeners)
            {
                listener.OnSelectObject(o);
            }
        }

        public void OnObjectDelete(SEObjectDisplay o, bool bStoreObject)
        {
            foreach (SESlideViewContainerListener listener in _listeners)
            {
                listener.OnRemoveObject(o, bStoreObject);
            }
        }

        public void OnObjectToClipboard(SEObjectDisplay o)
        {
            foreach (SESlideViewContainerListener listener in _listeners)
            {
                listener.OnObjectToClipboard(o);
            }
        }

        //Select object by slide manager
        public void SelectObject(SEObject o, bool OnlyProp, int currentSlide, int selectedObjectId)
        {
            // The property grid always shows o, but the view's selection changes only when
            // OnlyProp is false.
            _properties.SelectedItem = o;
            if (!OnlyProp)
            {                
                _seSlideView.SetSelected(o);
            }

            if (o == null)
            {
                _deleteButton.Enabled = false;
            }
            else
            {
                _deleteButton.Enabled = true;
            }        

            // The combo is rebuilt on every selection, for the slide index passed in.
            UpdateObjectCombo(currentSlide, selectedObjectId);
        }

        public void UpdateProperties()
        {
            _properties.updateValues();
        }

        public int GetSelectedObject()
        {
            return _seSlideView.Selected;
        }

        //Called by container manager(on slide manager)
        //Called only when a new slide is selected by the SlideManager
        public void UpdateSlideInfo(bool k, bool t, float time)
        {
            _checkBoxTime.Checked = t;
            _checkBoxClick.Checked = k;
            _numericTime.Value = time;

            // Only the numeric box follows t here; _labelTime keeps whatever state
            // _checkBoxTime_Click last gave it.
            _numericTime.Enabled = t;
        }

        /// <summary>
        /// Sends all three current slide settings, not only the changed checkbox.
        /// </summary>
        private void _checkBoxClick_Click(object sender, EventArgs e)
        {
            foreach (SESlideViewContainerListener listener in _listeners)
            {
                listener.OnSlideInfoChange(_checkBoxClick.Checked, _checkBoxTime.Checked, (float)_numericTime.Value);
            }           
        }

        private void _checkBoxTime_Click(object sender, EventArgs e)
        {
            _labelTime.Enabled = _checkBoxTime.Checked;
            _numericTime.Enabled = _checkBoxTime.Checked;

            // Turning the time option on with a zero time sets the box to 10, and this branch does
            // not call the listeners. In every other case, each listener gets the three current
            // values.
            if (((float)_numericTime.Value == 0) && (_checkBoxTime.Checked))
            {
                _numericTime.Value = 10;
            }
            else
            {
                foreach (SESlideViewContainerListener listener in _listeners)
                {
                    listener.OnSlideInfoChange(_checkBoxClick.Checked, _checkBoxTime.Checked, (float)_numericTime.Value);
                }            
            }
        }

        /// <summary>
        /// Both value changes and key-ups notify the listeners, so one edit can report the same
        /// settings more than once.
        /// </summary>
        private void _numericTime_ValueChanged(object sender, EventArgs e)
        {
            foreach (SESlideViewContainerListener listener in _listeners)
            {
                listener.OnSlideInfoChange(_checkBoxClick.Checked, _checkBoxTime.Checked, (float)_numericTime.Value);
            }
        }
        //--------------------------------

        public void setBackColor(Color c, String image, int w, int h, int mode, String fimage, int fw, int fh, int fmode)
        {
            // Each of the three overloads sets the view's colour first and then passes on the
            // background image in its own form along with the foreground image settings.
            _seSlideView.BackColor = c;
            
            _seSlideView.setBGImage(image, w, h, mode, fimage, fw, fh, fmode);
        }

        public void setBackColor(Color c, Image img, String fimage, int fw, int fh, int fmode)
        {
            _seSlideView.BackColor = c;
            
            _seSlideView.setBGImage(img, fimage, fw, fh, fmode);
        }

        public void setBackColor(Color c, Image img, int bmode, String fimage, int fw, int fh, int fmode)
        {
            _seSlideView.BackColor = c;
            
            _seSlideView.setBGImage(img, bmode, fimage, fw, fh, fmode);
        }

        //-----------------------------------------

        private void _numericTime_KeyUp(object sender, EventArgs e)
        {
            foreach (SESlideViewContainerListener listener in _listeners)
            {
                listener.OnSlideInfoChange(_checkBoxClick.Checked, _checkBoxTime.Checked, (float)_numericTime.Value);
            }
        }


        /// <summary>
        /// Lays out every part from the container size; only the side panel width is DPI-scaled. At
        /// width 1280, height 800 and unit scaling, the side panel starts at x = 990, the view
        /// panel is 910x680, the delete button sits at (800, 730), and the icons sit at y = 720 and
        /// x = 5, 70, 135.
        /// </summary>
        void SESlideViewContainer_Resize(object sender, EventArgs e)
        {
            int PROP_AND_THUMB_W = GeneralTool.ConvertUsingDPIX(290);
            int DELETE_H = 90;
            int W_marginRight_viewPanel = 80;
            int H_marginBottom_viewPanel = 30;

            //resize properties panel
            _propertiesPanel.Location = new Point(this.Size.Width - PROP_AND_THUMB_W, 0);

            _propertiesPanel.Size = new Size(PROP_AND_THUMB_W, this.Size.Height);

            // The property grid starts 25 px below the combo's top; with the combo at y = 157,
            // that is y = 182.
            int props_scroll_top = _selectedObjectCombo.Location.Y + 25;
            _propertiesScroll.Location = new Point(5, props_scroll_top);
            _propertiesScroll.Size = new Size(PROP_AND_THUMB_W - 10, this.Size.Height - props_scroll_top - 5);


            //resize delete panel
            _deleteButton.Location = new Point(Size.Width - _deleteButton.Size.Width - 20 - PROP_AND_THUMB_W, Size.Height - DELETE_H + 20);
            
            int x = 5;
            foreach (SEImageButton button in _iconList)
            {
                button.Location = new Point(x, Size.Height - DELETE_H + 10);
                x += 65;
            }

            _bottomLabel.Location = new Point(0, Size.Height - _bottomLabel.Size.Height);

            //resize slide view
            
            _viewPanel.Size = new Size(Size.Width - PROP_AND_THUMB_W - W_marginRight_viewPanel, Size.Height - DELETE_H - H_marginBottom_viewPanel);

        
            // This handler sizes the view with Set43Size and does not call updateBannerSize; that
            // method runs only when the banner size changes.
            _seSlideView.Set43Size(_viewPanel.Size);                      
        }

        /// <summary>
        /// Repeats the resize handler's view panel size, then scales the banner by the view's zoom,
        /// where 0 means fit to the window. For a 910x680 panel and an 800x600 banner, the fit
        /// ratios are 890/800 = 1.1125 and 660/600 = 1.1. The smaller ratio gives a 880x660 preview
        /// at offset (15, 10).
        /// </summary>
        private void updateBannerSize()
        {
            int H_marginBottom_viewPanel = 30;
            int PROP_AND_THUMB_W = GeneralTool.ConvertUsingDPIX(290);
            int DELETE_H = 90;
            int W_marginRight_viewPanel = 80;
            _viewPanel.Size = new Size(Size.Width - PROP_AND_THUMB_W - W_marginRight_viewPanel, Size.Height - DELETE_H - H_marginBottom_viewPanel);

            float ratio = _seSlideView.Zoom;
            int border = 20;
            if (ratio == 0)
            {
                //Fit to Window
                int wTmp = _viewPanel.Size.Width - 20;
                int hTmp = _viewPanel.Size.Height - 20;

                float h = (float)_seSlideView.BannerHeight;
                float w = (float)_seSlideView.BannerWidth;

                float hPerView = (float)hTmp / h;
                float wPerView = (float)wTmp / w;

                ratio = wPerView;

                // Keeping the smaller ratio makes the whole banner fit in both directions.
                if (wPerView > hPerView)
                {
                    ratio = hPerView;
                }

                // A fitted preview needs no border, because it never exceeds the panel.
                border = 0;
            }

            int prevWidth = (int)((float)_seSlideView.BannerWidth * ratio);
            int prevHeight = (int)((float)_seSlideView.BannerHeight * ratio);

            int maxWidth = _viewPanel.Size.Width - border;
            int maxHeight = _viewPanel.Size.Height - border;

            int posX = (maxWidth - prevWidth) / 2;
            int posY = (maxHeight - prevHeight) / 2;

            // A negative offset means the preview is larger than the space for it, so it is pinned
            // 5 px in. At zoom 2, an 800x600 banner becomes 1600x1200 and is placed at (5, 35).
            if (posX < 0) posX = 5;
            if (posY < 0) posY = 5;

            _seSlideView.Location = new Point(0, 0);
            _seSlideView.Size = new Size(prevWidth, prevHeight);

            // The vertical offset starts below the 30 px top margin.
            _viewPanel.Location = new Point(posX, H_marginBottom_viewPanel + posY);



            int viewPanelW = 0;
            int viewPanelH = 0;
            int extraScrollBarX = 0;
            int extraScrollBarY = 0;
            // When the preview overflows, the panel is capped at the available space and the
            // preview scrolls inside it.
            if (prevWidth > maxWidth)
            {
                viewPanelW = maxWidth;
                extraScrollBarX = 20;
            }
            else
            {
                viewPanelW = prevWidth;
            }
            if (prevHeight > maxHeight)
            {
                viewPanelH = maxHeight;
                extraScrollBarY = 20;
            }
            else
            {
                viewPanelH = prevHeight;
            }

            // Overflow in height brings a vertical scrollbar that takes up width, and overflow in
            // width takes up height, so each extra is added to the opposite axis. In the zoom 2
            // example, the panel becomes 910x680.
            _viewPanel.Size = new Size(viewPanelW + extraScrollBarY, viewPanelH + extraScrollBarX);

            _infoLabel.Text = _seSlideView.BannerWidth.ToString() + " x " + _seSlideView.BannerHeight.ToString();
        }

        /// <summary>
        /// Selects the object chosen in the combo; the value -1 means no object and clears the
        /// view's selection.
        /// </summary>
        private void _selectedObjectCombo_Clicked(object sender, EventArgs e)
        {
            if (_selectedObjectComboOnListener)
            {
                return;
            }

            int objId = _selectedObjectCombo.SelectedData;

            SEObject se = null;
            if (objId != -1)
            {
                // Scans every object without stopping at the first match, so a repeated ID ends on
                // the last match.
                foreach (SEObject o in MainForm.Instance().getCurrentDoc().Objects)
                {
                    if (o.ID == objId)
                    {
                        se = o;
                    }
                }
            }

            _seSlideView.SetSelected(se);

            // Stays true after this click, so later combo clicks are ignored until
            // UpdateObjectCombo next resets the flag.
            _selectedObjectComboOnListener = true;

            foreach (SESlideViewContainerListener listener in _listeners)
            {
                // Listeners receive the view's selection after SetSelected, not the combo's raw
                // value.
                listener.OnSelectObject(_seSlideView.SelectedObject);
            }            
        }

        /// <summary>
        /// Lists only the objects on the slide at slideIndex. The index must be valid in Slides
        /// whenever the document has any objects, because it is looked up for each object.
        /// </summary>
        private void UpdateObjectCombo(int slideIndex, int selectedObjectId)
        {
            _selectedObjectComboOnListener = true;

            _selectedObjectCombo.ClearItems();

            int idx = 0;
            foreach (SEObject o in MainForm.Instance().getCurrentDoc().Objects)
            {
                if (o.SlideID == MainForm.Instance().getCurrentDoc().Slides[slideIndex].ID)
                {
                    String name = "";
                    Image img = null;
                    if (o is SEImageObject)
                    {
                        name = Properties.Resources.ImageLabel + " " + o.ID;
                        img = Properties.Resources.command_icon_image_off_16;
                    }
                    else if (o is SETextImageObject)
                    {
                        SETextImageObject textImageObject = o as SETextImageObject;
                        if (textImageObject.Text != "")
                        {
                            // Replacing "\r\n" before "\n" turns a Windows line break into one
                            // space rather than two.
                            name = textImageObject.Text.Replace("\r\n", " ");
                            name = name.Replace("\n", " ");
                        }               
                        else
                        {
                            // Empty text falls back to the label plus the object's ID.
                            name = Properties.Resources.Text + ": " + o.ID;
                        }
                        img = Properties.Resources.command_icon_font2d_off_16;
                    }
                    else if (o is SEText2DObject)
                    {
                        SEText2DObject textImageObject = o as SEText2DObject;
                        if (textImageObject.Text != "")
                        {
                            name = textImageObject.Text.Replace("\r\n", " ");
                            name = name.Replace("\n", " ");
                        }               
                        else
                        {
                            name = Properties.Resources.Text + ": " + o.ID;
                        }
                        img = Properties.Resources.command_icon_font2d_off_16;
                    }
                    else if (o is SEText3DObject)
                    {
                        SEText3DObject textImageObject = o as SEText3DObject;
                        if (textImageObject.Text != "")
                        {
                            name = textImageObject.Text.Replace("\r\n", " ");
                            name = name.Replace("\n", " ");
                        }                
                        else
                        {
                            name = Properties.Resources.Text + ": " + o.ID;
                        }
                        img = Properties.Resources.command_icon_font3d_off_16;
                    }
                    else if (o is SECubeObject)
                    {
                        // Cube and video names join the label and ID with no separator.
                        name = Properties.Resources.Cube + o.ID;
                        img = Properties.Resources.command_icon_cube_off_16;
                    }
                    else if (o is SEMovieObject)
                    {
                        name = Properties.Resources.videoNameLabel + o.ID;
                        img = Properties.Resources.command_icon_movie_off_16;
                    }

                    // Objects of a type not matched above are still added, with an empty name and
                    // no image.
                    _selectedObjectCombo.AddItem(name, img, o.ID);
                    if (selectedObjectId == o.ID)
                    {
                        // idx counts only this slide's objects, so it matches the combo position
                        // of the item just added.
                        _selectedObjectCombo.SelectedIndex = idx;                   
                    }
                    idx++;
                }
            }
            _selectedObjectComboOnListener = false;
        }

        /// <summary>
        /// Creates the side panel controls, the scroll panel and the view with fixed positions, and
        /// wires their events and the Resize handler. The info label colour is the skin background
        /// lightened by 30 in each channel, capped at 255, so (40, 50, 60) becomes (70, 80, 90).
        /// The properties panel is added before the view panel.
        /// </summary>
        private void InitializeComponent()
        {
            _propertiesPanel = new SEPanel((int)Layouts.TOP_LAYOUT); //Width = 290
            _propertiesPanel.BackgroundImage = SESkin.PropertiesBGImage;

            _viewPanel = new SEScrollControl();
            _seSlideView = new SESlideView();

            _labelTime = new SELabel();
            _numericTime = new SENumericUpDown();
            _checkBoxTime = new SECheckBox();
            _checkBoxClick = new SECheckBox();
            _labelObject = new SELabel(SEForms.Forms.SELabel.LabelType.GRADIENT);
            _labelSlide = new SELabel(SEForms.Forms.SELabel.LabelType.GRADIENT);
            _selectedObjectCombo = new SEComboBox();
            //====================================
            _infoLabel.Location = new Point(20, 5);
            _infoLabel.BigItalic = true;
            Color bgColor = SESkin.BGColor;
            int r = bgColor.R + 30;
            if (r > 255) r = 255;
            int g = bgColor.G + 30;
            if (g > 255) g = 255;
            int b = bgColor.B + 30;
            if (b > 255) b = 255;
            Color c = Color.FromArgb(r, g, b);
            _infoLabel.TextColor = c;
            Add(_infoLabel);
            //---------------------------------
            _viewPanel.InnerView = _seSlideView;
            _viewPanel.Border = false;

            
            //---------------------------------

            _seSlideView.BackColor = System.Drawing.Color.White;
            _seSlideView.Location = new System.Drawing.Point(4, 4);
            _seSlideView.Size = new System.Drawing.Size(316, 356);

            Log.WriteInFile("SESlideViewContainer.InitializeComponent()(15)");
            

            _labelTime.AutoSize = true;
            _labelTime.Location = new System.Drawing.Point(85, 91);
            _labelTime.Size = new Size(46, 17);
            _labelTime.Text = "label1";

            Log.WriteInFile("SESlideViewContainer.InitializeComponent()(16)");
            

            _numericTime.DecimalPlaces = 2;
            _numericTime.Location = new System.Drawing.Point(7, 89);
            _numericTime.Max = 10000;

            Log.WriteInFile("SESlideViewContainer.InitializeComponent()(17)");
            

            _numericTime.Size = new Size(71, 22);

            _numericTime.Changed += new System.EventHandler(_numericTime_ValueChanged);
            _numericTime.KeyUp += new System.EventHandler(_numericTime_KeyUp);


            _checkBoxTime.AutoSize = true;
            _checkBoxTime.Location = new System.Drawing.Point(7, 59);
            _checkBoxTime.Size = new System.Drawing.Size(98, 21);
            _checkBoxTime.Text = "checkBox2";
            
            _checkBoxTime.Clicked += new System.EventHandler(this._checkBoxTime_Click);

            Log.WriteInFile("SESlideViewContainer.InitializeComponent()(18)");
            

            _checkBoxClick.AutoSize = true;
            _checkBoxClick.Location = new System.Drawing.Point(7, 30);
            _checkBoxClick.Size = new System.Drawing.Size(98, 21);
            _checkBoxClick.Text = "checkBox1";

            _checkBoxClick.Clicked += new EventHandler(this._checkBoxClick_Click);

            Log.WriteInFile("SESlideViewContainer.InitializeComponent()(19)");
            

            _labelObject.Location = new System.Drawing.Point(5, 132);
           int labelslideW = GeneralTool.ConvertUsingDPIX(280);
            _labelObject.Size = new Size(labelslideW, 21);

            _selectedObjectCombo.Size = new Size(labelslideW, 23);
            _selectedObjectCombo.Location = new Point(5, 157);

            _selectedObjectCombo.Clicked += new EventHandler(this._selectedObjectCombo_Clicked);

            Log.WriteInFile("SESlideViewContainer.InitializeComponent()(20)");
            

            _labelSlide.Location = new System.Drawing.Point(5, 4);
            _labelSlide.Size = new Size(labelslideW, 21);


            Log.WriteInFile("SESlideViewContainer.InitializeComponent()(21)");

            
            _propertiesPanel.Add(_labelTime);
            _propertiesPanel.Add(_numericTime);
            _propertiesPanel.Add(_labelObject);
            _propertiesPanel.Add(_labelSlide);
            _propertiesPanel.Add(_selectedObjectCombo);
            _propertiesPanel.Add(_checkBoxTime);
            _propertiesPanel.Add(_checkBoxClick);

            //Add event to resize side panels
            Resize += new EventHandler(SESlideViewContainer_Resize);

            Add(_propertiesPanel);
            Add(_viewPanel);
        }
    
    }
}
