/*
 * Collects the export output path and, for executable and saver exports, a short title, writing
 * both into the owning wizard and letting it enable Next once enough is set. The constructor fills
 * labels and fields from the wizard's current values. The browse button stores the chosen path,
 * and each title edit is checked and saved or rolled back to the last accepted title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalleNia.Exportation
{
    public partial class ExportNameCtrl : UserControl
    {
        private static string EXE_FILTER = "Exported executable(*.exe)|*.exe";

        private ExportWizardBase _parent = null;
        /// <summary>
        /// Last title that passed validation; it starts empty, and a rejected edit is restored to
        /// it.
        /// </summary>
        private string _lastTitle = "";

        public ExportNameCtrl(ExportWizardBase parent)
        {
            // Assigned before InitializeComponent because SetText and SetValues read the wizard's
            // type and values.
            _parent = parent;
            InitializeComponent();

            // Sets custom texts/values
            SetText();
            // Setting the title box here can raise TextChanged, so a stored title goes through the
            // same checks and may already enable Next.
            SetValues();

            // Init GUI
            this.BackColor = Color.Transparent;
        }

        private void SetText()
        {
            // Only executable and saver exports take a title; other types hide the name row and
            // use another caption.
            if (_parent.Type == ExportWizardBase.TExportType.EXPORT_EXE || _parent.Type == ExportWizardBase.TExportType.EXPORT_SAVER)
            {
                _buttonFilename.Text = Properties.Resources.ExportBrowseFilename;
                _labelFilename.Text = Properties.Resources.ExportNameFilename;
                _labelName.Text = Properties.Resources.ExportNameLabel;
                _labelCaption.Text = Properties.Resources.ExportNameCaption;

                _labelName.Visible = true;
                _textBoxName.Visible = true;
            }
            else
            {
                _buttonFilename.Text = Properties.Resources.ExportBrowseFilename;
                _labelFilename.Text = Properties.Resources.ExportNameFilename;
                _labelCaption.Text = Properties.Resources.ExportNameCaption2;

                _labelName.Visible = false;
                _textBoxName.Visible = false;
            }
        }

        private void SetValues()
        {
            if (_parent.ExportFilename != "")
            {
                // The wizard keeps the full path, and the read-only box shows what
                // GeneralTool.GetFilename returns for it.
                _textBoxFilename.Text = GeneralTool.GetFilename(_parent.ExportFilename);
            }

            // Sets title text box
            _textBoxName.Text = _parent.ExportTitle;
        }

        private void _buttonFilename_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlgSave = new SaveFileDialog())
            {
                dlgSave.Filter = EXE_FILTER;
                dlgSave.FileName = _parent.ExportFilename;
                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    string filename = GeneralTool.GetFilename(dlgSave.FileName);

                    // LE TEXT BOX EST READ ONLY !!!!!!!!!!!!!!!
                    _textBoxFilename.Text = filename;
                    _parent.ExportFilename = dlgSave.FileName;

                    // Only one thing to verify
                    if (_parent.Type == ExportWizardBase.TExportType.EXPORT_EXE)
                    {
                        // For executable exports Next stays blocked until a title exists; other
                        // types need only the path.
                        if (_parent.ExportTitle != "")
                        {
                            _parent.AuthorizeNext();
                        }
                    }
                    else
                    {
                        _parent.AuthorizeNext();
                    }
                }
            }
        }

        private void _textBoxName_TextChanged(object sender, EventArgs e)
        {
            string title = _textBoxName.Text;

            // On s'assure que le titre ne contient que des caractères accepté par dotNet (A-Z,a-z,0-9,'-','.','_','@')
            for (int i = 0; i < title.Length; i++)
            {
                // Allows only '-', '.', '_', digits, '@' to 'Z' (that is '@' and A-Z) and a-z; for
                // example "ab c" fails at the space.
                if (title[i] != '-' && title[i] != '.' && title[i] != '_' &&
                    (title[i] < '0' || title[i] > '9') &&
                    (title[i] < '@' || title[i] > 'Z') &&
                    (title[i] < 'a' || title[i] > 'z'))
                {
                    MainForm.Instance().DisplayError(Properties.Resources.ErrorDoNotAcceptNoAsciiChar);
                    // Restoring the old text raises TextChanged again; that pass succeeds because
                    // _lastTitle was accepted, and it saves that title again.
                    _textBoxName.Text = _lastTitle;
                    return;
                }
            }
            // Eight characters pass; a ninth, as in "ABCDEFGHI", is rejected.
            if (title.Length > 8)
            {
                MainForm.Instance().DisplayError(Properties.Resources.ErrorDoNotAcceptMoreThan8Char);
                _textBoxName.Text = _lastTitle;
                return;
            }

            // Reached only by valid titles, the empty one included.
            _lastTitle = _textBoxName.Text;

            // Sauvegarde le nom
            _parent.ExportTitle = _textBoxName.Text;

            // Si on a aussi le filename, on peux continuer
            if (_parent.ExportFilename != "" &&
                (_parent.Type != ExportWizardBase.TExportType.EXPORT_EXE || _parent.ExportTitle != ""))
            {
                // An empty title passes both checks, but EXPORT_EXE still waits for a title here.
                _parent.AuthorizeNext();
            }
        }
    }
}
