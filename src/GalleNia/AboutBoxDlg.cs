/*
 * Shows an about dialog with a fixed client area of 403 by 302 pixels over a parent form.
 * InitializeComponent builds and places the logo, the labels, the read-only description and the OK
 * button. The constructor then fills them from assembly attributes and resources. The labels exist
 * only after InitializeComponent has run, so it must come first. OK goes through SEForm.Close,
 * which closes the dialog when it is modal and hides it when it is a non-modal form with a parent.
 */
using System;
using System.Reflection;
using SEForms.Forms;


namespace GalleNia
{
	internal class AboutBoxDlg : SEForm
	{
        SEButton _okButton;
        SETextArea _textBoxDescription;
        SELabel _labelCopyright;
        SELabel _labelVersion;
        SELabel _labelProductName;
        SEPictureBox _logoPictureBox;

        public AboutBoxDlg(SEForm parent): base(403, 302, false, false, parent)
        {
            InitializeComponent();
            // The window title is the AboutTitle resource used as a format string, with the
            // assembly title filled in.
            Text = String.Format(GalleNia.Properties.Resources.AboutTitle, AssemblyTitle);
            _labelProductName.Text = AssemblyProduct;
            _labelVersion.Text = String.Format("Version 1.10.3");
            _labelCopyright.Text = AssemblyCopyright;
            _textBoxDescription.Text = GalleNia.Properties.Resources.AboutDescription;
            // When Utils.SESerial.isPro() returns true, " Professional" is appended to the product
            // name set above, so this check must stay after that assignment.
            if (Utils.SESerial.isPro() == true)
            {
                _labelProductName.Text += " Professional";
            }
            
        }

		#region Accesseurs des attributs de l'assembly

		/// <summary>
		/// Uses the first AssemblyTitleAttribute if its title is not empty. With no attribute, or
		/// an empty title, it falls back to the executing assembly's file name without the
		/// extension.
		/// </summary>
		public string AssemblyTitle
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
			}
		}

		public string AssemblyVersion
		{
			get
			{
				return Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		public string AssemblyDescription
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyDescriptionAttribute)attributes[0]).Description;
			}
		}

		public string AssemblyProduct
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyProductAttribute)attributes[0]).Product;
			}
		}

		public string AssemblyCopyright
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
			}
		}

		public string AssemblyCompany
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyCompanyAttribute)attributes[0]).Company;
			}
		}
		#endregion

        //
        // Events
        //
        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Controls here is SEForm.controls, which shifts each control down by the toolbar and menu
        /// heights. This dialog has neither, so positions stay as written: the text column starts
        /// at x 110, just right of the 104-pixel-wide logo.
        /// </summary>
        private void InitializeComponent()
        {
            _okButton=new SEButton();
            _textBoxDescription=new SETextArea();
            _labelCopyright=new SELabel();
            _labelVersion=new SELabel();
            _labelProductName=new SELabel();
            _logoPictureBox=new SEPictureBox();
            //
            // _okButton
            //
            this._okButton.Location = new System.Drawing.Point(326, 275);
            this._okButton.Size = new System.Drawing.Size(75, 23);
            this._okButton.Text = "&OK";
            _okButton.Clicked += new EventHandler(okButton_Click);
            //
            // _textBoxDescription
            //
            this._textBoxDescription.Location = new System.Drawing.Point(110, 123);
            this._textBoxDescription.ReadOnly = true;
            this._textBoxDescription.Size = new System.Drawing.Size(291, 144);
            //
            // _labelCopyright
            //
            this._labelCopyright.Location = new System.Drawing.Point(110, 60);
            this._labelCopyright.Size = new System.Drawing.Size(291, 17);
            this._labelCopyright.Text = "Copyright";
            //
            // _labelVersion
            //
            this._labelVersion.Location = new System.Drawing.Point(110, 40);
            this._labelVersion.Size = new System.Drawing.Size(291, 17);
            this._labelVersion.Text = "Version";
            //
            // _labelProductName
            //
            this._labelProductName.Location = new System.Drawing.Point(110, 0);
            this._labelProductName.Size = new System.Drawing.Size(291, 27);
            this._labelProductName.Text = "Nom du produit";
            this._labelProductName.Big = true;
            //
            // _logoPictureBox
            //
            this._logoPictureBox.Image =Properties.Resources.logo_se_v;
            this._logoPictureBox.Location = new System.Drawing.Point(0, 0);
            this._logoPictureBox.Size = new System.Drawing.Size(104, 301);
            Controls.Add(this._okButton);
            Controls.Add(this._textBoxDescription);
            Controls.Add(this._labelCopyright);
            Controls.Add(this._labelVersion);
            Controls.Add(this._labelProductName);
            Controls.Add(this._logoPictureBox);
        }

	}
}
