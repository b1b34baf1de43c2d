/*
 * Lets the user pick a banner size, either from a list of nine presets or by typing a width and
 * height on a second tab. The constructor builds both tabs, fills the preset list through setText
 * and preselects the first entry. Pressing the button or double-clicking a list item runs one
 * handler. That handler writes the chosen dimensions into _size, sets DialogClosedWithOk and
 * closes the form. Callers then read BannerSize, which keeps its 468 by 60 default if the handler
 * never ran.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Drawing;
using System.Windows.Forms;

using tabs = GalleNia.tabs;

using GalleNia.tabs.common;
namespace GalleNia.SelraFen 
{
	/// <summary>
	/// Добавление баннера
	/// </summary>
	internal class BannerSizeDlg: SEForms.Forms.SEForm
	{
		#region Переменные
        SEForms.Forms.SEButton _addButton;
        SEForms.Forms.SETabControl _tabCtrl = new SEForms.Forms.SETabControl(false);
        SEForms.Forms.SELabel _customWLabel = new SEForms.Forms.SELabel();
        SEForms.Forms.SELabel _customHLabel = new SEForms.Forms.SELabel();
        SEForms.Forms.SENumericUpDown _customWTextBox = new SEForms.Forms.SENumericUpDown();
        SEForms.Forms.SENumericUpDown _customHTextBox = new SEForms.Forms.SENumericUpDown();

        SEListView _listBanner;

        /// <summary>
        /// Holds the result. It starts at 468 by 60, the same size as preset 0, and also seeds the
        /// custom width and height boxes.
        /// </summary>
        System.Drawing.Size _size = new System.Drawing.Size(468, 60);

		#endregion

		#region Конструктор
		/// <summary>
		/// Конструктор диалога
		/// </summary>
        public BannerSizeDlg()
            : base(690, 380, false, false, MainForm.Instance())
		{
            // Closing the window without choosing a size cancels the export.
            DialogClosedWithOk = false;
			_listBanner = new SEListView(false);
            _addButton = new SEForms.Forms.SEButton();

            _customHLabel.Text = Properties.Resources.BannerSelectSizeCustomHeightLabel;
            _customWLabel.Text = Properties.Resources.BannerSelectSizeCustomWidthLabel;

            _customWLabel.Location = new System.Drawing.Point(20, 40);
            _customHLabel.Location = new System.Drawing.Point(20, 70);
            _customWTextBox.Location = new System.Drawing.Point(200, 40);
            _customHTextBox.Location = new System.Drawing.Point(200, 70);

            _customWLabel.Size = new System.Drawing.Size(170, 18);
            _customHLabel.Size = new System.Drawing.Size(170, 18);
            _customHTextBox.Size = new System.Drawing.Size(170, 22);
            _customWTextBox.Size = new System.Drawing.Size(170, 22);

            // Both boxes are given a range of 1 to 100000 for the custom width and height.
            _customWTextBox.Min = 1;
            _customWTextBox.Max = 100000;            
            _customHTextBox.Min = 1;
            _customHTextBox.Max = 100000; 
            
            _customWTextBox.Value = _size.Width;
            _customHTextBox.Value = _size.Height;

            SEForms.Forms.SEPanel gbAdvBanner = new SEForms.Forms.SEPanel();
            SEForms.Forms.SEPanel gbCustomSize = new SEForms.Forms.SEPanel();

            // The order of these calls makes the preset list tab 0 and the custom-size panel tab
            // 1, which is the index _addButton_Click checks.
            _tabCtrl.AddTab(Properties.Resources.BannerSizeTabAdword, gbAdvBanner);
            _tabCtrl.AddTab(Properties.Resources.BannerSizeTabCustom, gbCustomSize);
            
            _tabCtrl.Location = new System.Drawing.Point(5, 5);
            _tabCtrl.Size = new System.Drawing.Size(670, 280);
            Controls.Add(_tabCtrl);

            _listBanner.Location = new System.Drawing.Point(12, 12);
            _listBanner.Size = new System.Drawing.Size(646, 240);
            // Double-clicking a preset and pressing the button both run _addButton_Click, so
            // either one confirms the current choice.
            _listBanner.DoubleClick += new EventHandler(this._addButton_Click);

            _addButton.Location = new System.Drawing.Point(505, 350);
            _addButton.Size = new System.Drawing.Size(175, 23);
            _addButton.Clicked += new EventHandler(this._addButton_Click);

            gbAdvBanner.Add(_listBanner);

            gbCustomSize.Add(_customHLabel);
            gbCustomSize.Add(_customWLabel);
            gbCustomSize.Add(_customHTextBox);
            gbCustomSize.Add(_customWTextBox);
            Controls.Add(_addButton);
            
			setText();
            // Preselects the first preset so that pressing the button at once yields 468 by 60
            // instead of the no-selection message.
            _listBanner.Selected = 0;
		}
		#endregion
        /// <summary>
        /// Returns the preset or custom size last applied in _addButton_Click, or the 468 by 60
        /// default if the handler never ran.
        /// </summary>
        public System.Drawing.Size BannerSize
        {
            get {
                return _size;
            }
        }
		#region Метод "Задание текста интерфейса"
		/// <summary>
		/// Задание текста интерфейса
		/// </summary>
		private void setText()
		{
            Text = Properties.Resources.BannerChooseSize;
            _addButton.Text = Properties.Resources.BannerNewBanner;
            // AddStrip cuts the banner_size image into 64 by 64 tiles from left to right, so the
            // strip must hold at least nine tiles for indices 0 to 8 below.
            System.Windows.Forms.ImageList smallImageList = new System.Windows.Forms.ImageList();
            smallImageList.ImageSize = new System.Drawing.Size(64, 64);
            smallImageList.Images.AddStrip(Properties.Resources.banner_size);

            // Item ids 0 to 8 must match the case labels in _addButton_Click, which map each id to
            // its pixel size.
            _listBanner.Add(0, Properties.Resources.BannerSizeBanner, smallImageList.Images[0]);
            _listBanner.Add(1, Properties.Resources.BannerSizeLeaderboard, smallImageList.Images[1]);
            _listBanner.Add(2, Properties.Resources.BannerSizeSquare, smallImageList.Images[2]);
            _listBanner.Add(3, Properties.Resources.BannerSizeSmallSquare, smallImageList.Images[3]);
            _listBanner.Add(4, Properties.Resources.BannerSizeLargeRectangle, smallImageList.Images[4]);
            _listBanner.Add(5, Properties.Resources.BannerSizeInlineRectangle, smallImageList.Images[5]);
            _listBanner.Add(6, Properties.Resources.BannerSizeSkyscraper, smallImageList.Images[6]);
            _listBanner.Add(7, Properties.Resources.BannerSizeWideSkyscraper, smallImageList.Images[7]);
            _listBanner.Add(8, Properties.Resources.BannerSizeMobileLeaderboard, smallImageList.Images[8]);
		}
		#endregion
        private void _addButton_Click(object sender, EventArgs e)
        {
            // On tab 1 only the numeric boxes are read, and any item still selected in the preset
            // list is ignored.
            if (_tabCtrl.SelectedIndex == 1)// если выбрана вкладка для задания произвольных размеров
            {
                _size.Width = (int)_customWTextBox.Value;
                _size.Height = (int)_customHTextBox.Value;
            }
            else
            {
                // With no preset selected on the first tab, a message is shown and the form stays
                // open with DialogClosedWithOk still false.
                if (_listBanner.Selected == -1)
                {
                    MainForm.Instance().DisplayMessage(Properties.Resources.BannerSelectSize);
                    return;
                }

                // Each case sets a fixed width and height; for example, item 1 gives 728 by 90. An
                // index outside 0 to 8 matches no case and leaves _size as it was.
                switch (_listBanner.Selected)
                {
                    case 0:
                        {
                            _size.Width = 468;
                            _size.Height = 60;
                            break;
                        }
                    case 1:
                        {
                            _size.Width = 728;
                            _size.Height = 90;
                            break;
                        }
                    case 2:
                        {
                            _size.Width = 250;
                            _size.Height = 250;
                            break;
                        }
                    case 3:
                        {
                            _size.Width = 200;
                            _size.Height = 200;
                            break;
                        }
                    case 4:
                        {
                            _size.Width = 336;
                            _size.Height = 280;
                            break;
                        }
                    case 5:
                        {
                            _size.Width = 300;
                            _size.Height = 250;
                            break;
                        }
                    case 6:
                        {
                            _size.Width = 120;
                            _size.Height = 600;
                            break;
                        }
                    case 7:
                        {
                            _size.Width = 160;
                            _size.Height = 600;
                            break;
                        }
                    case 8:
                        {
                            _size.Width = 300;
                            _size.Height = 50;
                            break;
                        }
                }
            }
            // Set before Close so the code that showed the dialog sees the choice as confirmed
            // once the form has closed.
            DialogClosedWithOk = true;
            Close();
        }
	}
}
