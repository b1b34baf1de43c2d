/*
 * Wraps a WinForms TabControl, or a skinned SESkinTabControl, as an SEControl whose pages each
 * hold one SEPanel that fills the page. Alongside the control it keeps _pages, a list pairing each
 * added page with its optional icon. After every add and remove it rebuilds the shared ImageList
 * from that list, so icon indexes stay in step with the pages.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalleNia;
namespace SEForms.Forms
{
    public class SETabControl : SEControl
    {
        /// <summary>
        /// Tab page with double buffering turned on, to reduce flicker when its content repaints.
        /// </summary>
        private class DBTabPage : TabPage
        {
            public DBTabPage(string title) : base(title)
            {
                this.DoubleBuffered = true;
            }
        }
        /// <summary>
        /// Kept in add order; removal finds an entry by the page that hosts the panel.
        /// </summary>
        private List<PageStruct> _pages = new List<PageStruct>();
        private ImageList _imageList;

        private class PageStruct
        {
            public TabPage _page;
            public Image _image;
        }
        

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="useSkin"></param>
        public SETabControl(bool useSkin)
        {
            if (useSkin)
            {
                // The skinned variant takes the skin's background color and a stretched background
                // image, and is later used through TabControl casts.
                _innerControl = new GalleNia.SEControls.SESkinTabControl();
                ((GalleNia.SEControls.SESkinTabControl)_innerControl).myBackColor = GalleNia.SESkin.BGColor;
                ((GalleNia.SEControls.SESkinTabControl)_innerControl).BackgroundImage = GalleNia.SESkin.BackgroundBGImage;
                ((GalleNia.SEControls.SESkinTabControl)_innerControl).BackgroundImageLayout = ImageLayout.Stretch;
                
            }
            else
                _innerControl = new TabControl();
        }

        /// <summary>
        /// Property
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return ((TabControl)_innerControl).SelectedIndex;
            }
            set
            {
                ((TabControl)_innerControl).SelectedIndex = value;
            }
        }

        /// <summary>
        /// Funtions
        /// </summary>
        /// <param name="title"></param>
        /// <param name="panel"></param>
        public void AddTab(string title, SEPanel panel)
        {
            AddTab(title, panel, null);
        }
        public void AddTab(string title, SEPanel panel, Image icon)
        {
            TabPage page = new DBTabPage(title);
            page.UseVisualStyleBackColor = true;
            PageStruct info = new PageStruct();
            info._page = page;
            info._image = icon;

            // The panel's control fills the page, so it resizes along with the tab control.
            panel.InnerControl.Dock = DockStyle.Fill;
            page.Controls.Add(panel.InnerControl);
            ((TabControl)InnerControl).Controls.Add(page);

            _pages.Add(info);
            SetImageIndexes();
        }
        public void RemoveTab(SEPanel panel)
        {
            // The panel's page is found through its control's Parent. The first matching entry in
            // _pages is removed, then the page itself.
            TabPage page = panel.InnerControl.Parent as TabPage;
            foreach (PageStruct p in _pages)
            {
                if (p._page == page)
                {
                    _pages.Remove(p);
                    break;
                }
            }
            ((TabControl)InnerControl).Controls.Remove(panel.InnerControl.Parent);
            SetImageIndexes();
        }

        /// <summary>
        /// Set image index, according to the images added
        /// </summary>
        private void SetImageIndexes()
        {
            // Rebuilt from scratch: only pages with an icon get an index, counted among those
            // pages alone. With pages A (icon), B (none) and C (icon), A gets 0 and C gets 1.
            if (_imageList != null)
            {
                _imageList.Images.Clear();
            }
            int index = 0;
            foreach (PageStruct p in _pages)
            {
                if (p._image != null)
                {
                    if (_imageList == null)
                    {
                        // Created on the first icon and sized to that icon, so later icons are
                        // scaled to the same size.
                        _imageList = new ImageList();
                        _imageList.ImageSize = new Size(p._image.Width, p._image.Height);
                        _imageList.ColorDepth = ColorDepth.Depth32Bit;
                        ((TabControl)InnerControl).ImageList = _imageList;
                    }
                    _imageList.Images.Add(p._image);
                    p._page.ImageIndex = index;
                    index++;
                }
            }
        }
        public void ClearTab()
        {
            ((TabControl)InnerControl).Controls.Clear();
        }
    }

}
