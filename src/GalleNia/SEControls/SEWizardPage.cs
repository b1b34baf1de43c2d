using System.Drawing;
using SEForms.Forms;

namespace GalleNia.SEControls
{
    /// <summary>
    /// Base of an SEWizard page. The top 45 pixels hold the page's logo and subtitle, so page
    /// controls start below them. Title goes into the wizard's caption.
    /// </summary>
    internal class SEWizardPage : SEPanel
    {
        /// <summary>
        /// The wizard that hosts this page, set by SEWizard.AddPage.
        /// </summary>
        protected SEWizard _parent;

        private string _title;
        private SEPictureBox _logo = new SEPictureBox();
        private SELabel _subTitle = new SELabel();

        public SEWizardPage()
        {
            _logo.Location = new Point(5, 5);
            _logo.Size = new Size(40, 40);
            _logo.Stretched = true;
            _subTitle.Location = new Point(55, 15);
            _subTitle.SetFont("Arial", 12);
            Add(_logo);
            Add(_subTitle);
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Shown at the top of the page; a page may change it while it is shown.
        /// </summary>
        public string SubTitle
        {
            set { _subTitle.Text = value; }
        }

        /// <summary>
        /// Drawn stretched into a 40x40 box at the top left.
        /// </summary>
        public Bitmap Logo
        {
            set { _logo.Image = value; }
        }

        public SEWizard Parent
        {
            set { _parent = value; }
        }

        /// <summary>
        /// Called after the page is put in the wizard; backward is true when it was reached with
        /// Previous.
        /// </summary>
        public virtual void OnShow(bool backward)
        {
        }

        /// <summary>
        /// Called when the page is left; backward is true for Previous, false for Next, Finish
        /// and Cancel.
        /// </summary>
        public virtual void OnHide(bool backward)
        {
        }
    }
}
