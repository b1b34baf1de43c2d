/*
 * Shows a print dialog that owns one SEPrintDocument and shares it across every action it offers.
 * The three radio buttons set the document's Mode. The page setup, preview and print buttons each
 * hand that same instance to a standard Windows Forms dialog, so page settings and mode chosen
 * earlier carry into preview and print. Only a confirmed print closes the form, and the form's
 * CancelButton handles cancel.
 */
using System;

using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using GalleNia.DataHandling.Objects;
using SEForms.Forms;


namespace GalleNia.PrintSupport
{
    class PrintDlg : SESkinForm
    {
        private Button _cancelButton;
        private Button _printButton;
        private Button _previewButton;
        private RadioButton _slideRadio;
        private RadioButton _handoutRadio;
        private RadioButton _handoutNoteRadio;
        private PictureBox pictureBox1;

        /// <summary>
        /// Created with the form and reused by all three buttons, so settings persist for the life
        /// of this dialog.
        /// </summary>
        private SEPrintDocument _document = new SEPrintDocument();
        private Button _layoutButton;

        public PrintDlg()
        {
            InitializeComponent();
            SetText();

            // InitializeComponent checks _slideRadio before its CheckedChanged handler is
            // attached, so that handler never fires for the default; the mode is set here to
            // match.
            _document.Mode = SEPrintDocument.PrintMode.Slides;

        }

        private void SetText()
        {
            // Replaces the designer placeholder texts such as "button1" with resource strings.
            Text = Properties.Resources.PrintMenu;

            _cancelButton.Text = Properties.Resources.cancelButton;
            _slideRadio.Text = Properties.Resources.PrintSlide;
            _handoutRadio.Text = Properties.Resources.PrintHandout;
            _handoutNoteRadio.Text = Properties.Resources.PrintHandoutNote;
            _previewButton.Text = Properties.Resources.PrintPagePreview;
            _layoutButton.Text = Properties.Resources.PrintPageSetup;
            _printButton.Text = Properties.Resources.PrintPage;
            // Mono's AutoSize does not follow a text set after layout.
            foreach (RadioButton r in new RadioButton[] { _slideRadio, _handoutRadio, _handoutNoteRadio }) r.Size = r.PreferredSize;
        }

        private void InitializeComponent()
        {
            this._cancelButton = new System.Windows.Forms.Button();
            this._printButton = new System.Windows.Forms.Button();
            this._previewButton = new System.Windows.Forms.Button();
            this._layoutButton = new System.Windows.Forms.Button();
            this._slideRadio = new System.Windows.Forms.RadioButton();
            this._handoutRadio = new System.Windows.Forms.RadioButton();
            this._handoutNoteRadio = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(399, 235);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 0;
            this._cancelButton.Text = "button1";
            this._cancelButton.UseVisualStyleBackColor = true;
            // 
            // _printButton
            // 
            this._printButton.Location = new System.Drawing.Point(331, 187);
            this._printButton.Name = "_printButton";
            this._printButton.Size = new System.Drawing.Size(143, 23);
            this._printButton.TabIndex = 1;
            this._printButton.Text = "button2";
            this._printButton.UseVisualStyleBackColor = true;
            this._printButton.Click += new System.EventHandler(this._printButton_Click);
            // 
            // _previewButton
            // 
            this._previewButton.Location = new System.Drawing.Point(182, 187);
            this._previewButton.Name = "_previewButton";
            this._previewButton.Size = new System.Drawing.Size(143, 23);
            this._previewButton.TabIndex = 2;
            this._previewButton.Text = "button3";
            this._previewButton.UseVisualStyleBackColor = true;
            this._previewButton.Click += new System.EventHandler(this._previewButton_Click);
            // 
            // _layoutButton
            // 
            this._layoutButton.Location = new System.Drawing.Point(33, 187);
            this._layoutButton.Name = "_layoutButton";
            this._layoutButton.Size = new System.Drawing.Size(143, 23);
            this._layoutButton.TabIndex = 3;
            this._layoutButton.Text = "button4";
            this._layoutButton.UseVisualStyleBackColor = true;
            this._layoutButton.Click += new System.EventHandler(this._layoutButton_Click);
            // 
            // _slideRadio
            // 
            this._slideRadio.AutoSize = true;
            this._slideRadio.BackColor = System.Drawing.Color.Transparent;
            this._slideRadio.Checked = true;
            this._slideRadio.Location = new System.Drawing.Point(117, 24);
            this._slideRadio.Name = "_slideRadio";
            this._slideRadio.Size = new System.Drawing.Size(85, 17);
            this._slideRadio.TabIndex = 4;
            this._slideRadio.TabStop = true;
            this._slideRadio.Text = "radioButton1";
            this._slideRadio.UseVisualStyleBackColor = false;
            this._slideRadio.CheckedChanged += new System.EventHandler(this._slideRadio_CheckedChanged);
            // 
            // _handoutRadio
            // 
            this._handoutRadio.AutoSize = true;
            this._handoutRadio.BackColor = System.Drawing.Color.Transparent;
            this._handoutRadio.Location = new System.Drawing.Point(117, 59);
            this._handoutRadio.Name = "_handoutRadio";
            this._handoutRadio.Size = new System.Drawing.Size(85, 17);
            this._handoutRadio.TabIndex = 5;
            this._handoutRadio.Text = "radioButton2";
            this._handoutRadio.UseVisualStyleBackColor = false;
            this._handoutRadio.CheckedChanged += new System.EventHandler(this._handoutRadio_CheckedChanged);
            // 
            // _handoutNoteRadio
            // 
            this._handoutNoteRadio.AutoSize = true;
            this._handoutNoteRadio.BackColor = System.Drawing.Color.Transparent;
            this._handoutNoteRadio.Location = new System.Drawing.Point(117, 94);
            this._handoutNoteRadio.Name = "_handoutNoteRadio";
            this._handoutNoteRadio.Size = new System.Drawing.Size(85, 17);
            this._handoutNoteRadio.TabIndex = 6;
            this._handoutNoteRadio.Text = "radioButton3";
            this._handoutNoteRadio.UseVisualStyleBackColor = false;
            this._handoutNoteRadio.CheckedChanged += new System.EventHandler(this._handoutNoteRadio_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::GalleNia.Properties.Resources.printer64;
            this.pictureBox1.Location = new System.Drawing.Point(33, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // PrintDlg
            // 
            this.AutoSize = true;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(486, 270);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._handoutNoteRadio);
            this.Controls.Add(this._handoutRadio);
            this.Controls.Add(this._slideRadio);
            this.Controls.Add(this._layoutButton);
            this.Controls.Add(this._previewButton);
            this.Controls.Add(this._printButton);
            this.Controls.Add(this._cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void _layoutButton_Click(object sender, EventArgs e)
        {
            using (PageSetupDialog pd = new PageSetupDialog())
            {
                // Binding the document makes the setup dialog edit that document's page and
                // printer settings, which the preview and print paths then use.
                pd.Document = _document;
                pd.ShowDialog();
            }
        }

        /// <summary>
        /// Returns true at the first installed printer whose settings report IsValid, and false
        /// when none is installed or none validates. It is static, so callers can check before
        /// creating the dialog.
        /// </summary>
        static public bool IsPrinterAvailable()
        {
            foreach (String printerName in PrinterSettings.InstalledPrinters)
            {
                PrinterSettings settings = new PrinterSettings();
                settings.PrinterName = printerName;

                if (settings.IsValid)
                {
                    return true;
                }
            }
            return false;
        }

        private void _previewButton_Click(object sender, EventArgs e)
        {
            using (PrintPreviewDialog pp = new PrintPreviewDialog())
            {
                // Previewing renders the shared document, so the selected mode and page setup
                // apply.
                pp.Document = _document;
                pp.ShowIcon = false;
                pp.ShowDialog();
            }
        }

        private void _printButton_Click(object sender, EventArgs e)
        {
            PrintDialog pd = new PrintDialog();
            pd.AllowCurrentPage = false;
            pd.AllowSelection = false;
            pd.AllowSomePages = true;
            // Page bounds follow the current document's slide count, and the range starts at all
            // slides. For example, with 12 slides pages 1 to 12 are preset, and AllowSomePages
            // lets the user narrow them.
            _document.PrinterSettings.MinimumPage = 1;
            _document.PrinterSettings.MaximumPage = MainForm.Instance().getCurrentDoc().Slides.Count;
            _document.PrinterSettings.FromPage = 1;
            _document.PrinterSettings.ToPage = MainForm.Instance().getCurrentDoc().Slides.Count;
            pd.Document = _document;
            // Cancelling leaves this dialog open. Only a confirmed print closes and disposes it
            // (under mono, only hiding it would leave the main window disabled).
            if (pd.ShowDialog() == DialogResult.OK)
            {
                _document.Print();
                Close();
                Dispose();
            }
        }

        /// <summary>
        /// Each of the three handlers sets its mode on any CheckedChanged, not only when its radio
        /// becomes checked.
        /// </summary>
        private void _slideRadio_CheckedChanged(object sender, EventArgs e)
        {
            _document.Mode = SEPrintDocument.PrintMode.Slides;
        }

        private void _handoutRadio_CheckedChanged(object sender, EventArgs e)
        {
            _document.Mode = SEPrintDocument.PrintMode.Handouts;
        }

        private void _handoutNoteRadio_CheckedChanged(object sender, EventArgs e)
        {
            _document.Mode = SEPrintDocument.PrintMode.HandoutsNotes;
        }
    }
}
