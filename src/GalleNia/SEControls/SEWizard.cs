/*
 * Hosts a sequence of pages in one 600×400 form with Cancel, Previous and Next buttons along the
 * bottom, and shows one page at a time. Pages are visited in the order AddPage received them. Init
 * must follow the last AddPage because it displays the page at index 0. Navigation skips pages
 * whose Enabled is false, and Next becomes Finish on the last enabled page, where clicking it
 * closes the form. A page is told through OnHide when it is left and through OnShow, with the
 * direction of travel, after it is displayed.
 */
using System;
using System.Collections.Generic;


namespace GalleNia.SEControls
{
    class SEWizard : SEForms.Forms.SEForm
    {
        SEForms.Forms.SEButton _cancelButton;
        SEForms.Forms.SEButton _nextButton;
        SEForms.Forms.SEButton _PreviousButton;

        int _currentPage;
        string _title;

        List<SEWizardPage> _pages = new List<SEWizardPage>();

        public SEWizard(SEForms.Forms.SEForm parent) : base( 600, 400, false, false, parent )
        {
            _cancelButton = new SEForms.Forms.SEButton();
            _nextButton = new SEForms.Forms.SEButton();
            _PreviousButton = new SEForms.Forms.SEButton();

            _cancelButton.Text = Properties.Resources.cancelButton;
            _nextButton.Text = Properties.Resources.ExportButtonNext;
            _PreviousButton.Text = Properties.Resources.ExportButtonPrevious;

            _cancelButton.Size = new System.Drawing.Size(100, 25);
            _nextButton.Size = new System.Drawing.Size(100, 25);
            _PreviousButton.Size = new System.Drawing.Size(100, 25);

            _cancelButton.Location = new System.Drawing.Point(10, 370);
            _nextButton.Location = new System.Drawing.Point(490, 370);
            _PreviousButton.Location = new System.Drawing.Point(380, 370);

            _cancelButton.Clicked += new EventHandler(_cancelButton_Clicked);
            _nextButton.Clicked += new EventHandler(_nextButton_Clicked);
            _PreviousButton.Clicked += new EventHandler(_PreviousButton_Clicked);
        }

        public void AddPage(SEWizardPage p)
        {
            // Pages fill the area from y 5 to 365, just above the button row at y 370.
            p.Location = new System.Drawing.Point(5, 5);
            p.Size = new System.Drawing.Size(590, 360);
            p.Parent = this;
            _pages.Add(p);
        }

        public void Init()
        {
            // Throws ArgumentOutOfRangeException if no page has been added, because DisplayPage
            // indexes _pages directly.
            DisplayPage(false);
        }

        void DisplayPage(bool backward)
        {
            // Rebuilding the control list leaves only the three buttons and the current page,
            // which removes the previously shown page.
            Controls.Clear();
            Controls.Add(_cancelButton);
            Controls.Add(_nextButton);
            Controls.Add(_PreviousButton);
            Controls.Add(_pages[_currentPage]);

            if (_currentPage == 0)
                _PreviousButton.Enabled=false;
            else
                _PreviousButton.Enabled = true;

            if (_currentPage == LastEnabledPage())
                _nextButton.Text = Properties.Resources.ExportButtonFinish;
            else
                _nextButton.Text = Properties.Resources.ExportButtonNext;
            // Next is re-enabled on every page change before OnShow runs, so a page that needs it
            // disabled must call EnableNext(false) from OnShow or later.
            _nextButton.Enabled = true;
            // The base title is captured once, so later calls append only the current page title
            // instead of stacking suffixes.
            if (_title == null)
                _title = Text;
            Text = _title + " - " + _pages[_currentPage].Title;
            // Lets pending events, such as painting the new page, run before OnShow is called.
            SEForms.Forms.SEApplication.DoEvents();
            _pages[_currentPage].OnShow(backward);
        }

        void _PreviousButton_Clicked(object sender, EventArgs e)
        {
            _pages[_currentPage].OnHide(true);
            _currentPage--;
            // Steps back past disabled pages and relies on an enabled page existing at a lower
            // index.
            while (!_pages[_currentPage].Enabled)
                _currentPage--;
            DisplayPage(true);
        }

        void _nextButton_Clicked(object sender, EventArgs e)
        {
            _pages[_currentPage].OnHide(false);
            // OnHide(false) has already run when finishing, so the last page sees the same hide
            // call before the form closes.
            if (_currentPage == LastEnabledPage())
            {
                Close();
                return;
            }
            _currentPage++;
            while (!_pages[_currentPage].Enabled)
                _currentPage++;
            DisplayPage(false);
        }

        private void _cancelButton_Clicked(object sender, EventArgs e)
        {
            _pages[_currentPage].OnHide(false);
            Close();
        }

        public void EnableNext(bool e)
        {
            _nextButton.Enabled = e;
        }

        /// <summary>
        /// Scans from the end down to the current page, never past it. Example: with 7 pages,
        /// current 4 and pages 5 and 6 disabled, last goes 6, 5, 4 and returns 4, so page 4 shows
        /// Finish.
        /// </summary>
        private int LastEnabledPage()
        {
            int last = _pages.Count - 1;
            while (last > _currentPage && !_pages[last].Enabled)
                last--;
            return last;
        }
    }
}
