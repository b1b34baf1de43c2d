/*
 * Dialog that runs se.exe against the current slideshow and then attaches a temporary audio file
 * and slide timings read from the temp folder. Start builds a new SEFile from the current document
 * with music and looping removed and key-only advances, saves it to a temp file and launches
 * se.exe with -r. Try calls Save with a temp path and launches se.exe with -w on that file. The
 * Save button applies the result to the open document. While a launched process runs, the three
 * action buttons stay disabled, and a 500 ms timer re-enables them once HasExited is true.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Diagnostics;
using GalleNia.Properties;

namespace GalleNia
{
    class TalkOverDlg : SESkinForm
    {
        const string TMP_FILE_PATH = "/tmp/";
        const string TMP_FILE_NAME = "tmp_to.set";

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label _descriptionLabel;
        private System.Windows.Forms.Button _configureButton;
        private System.Windows.Forms.Button _startButton;
        private System.Windows.Forms.Button _saveButton;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.Timer _timer;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button _tryButton;

        Process _process;

        #region Constructor

        public TalkOverDlg()
        {
            InitializeComponent();
            SetText();

            // Save starts disabled and is enabled only by the timer, after a launched process has
            // exited.
            _saveButton.Enabled = false;
        }

        private void SetText()
        {
            this.Text = Resources.TalkOver_title;
            _descriptionLabel.Text = Resources.TalkOver_desc;
            _configureButton.Text = Resources.TalkOver_configureButton;
            _saveButton.Text = Resources.TalkOver_SaveButton;
            _startButton.Text = Resources.TalkOver_StartButton;
            _cancelButton.Text = Resources.cancelButton;
            _tryButton.Text = Resources.TalkOver_TryButton;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._cancelButton = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this._descriptionLabel = new System.Windows.Forms.Label();
            this._configureButton = new System.Windows.Forms.Button();
            this._startButton = new System.Windows.Forms.Button();
            this._saveButton = new System.Windows.Forms.Button();
            this._timer = new System.Windows.Forms.Timer(this.components);
            this._tryButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(588, 371);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(105, 23);
            this._cancelButton.TabIndex = 0;
            this._cancelButton.Text = "button1";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::GalleNia.Properties.Resources.microphone_128;
            this.pictureBox1.Location = new System.Drawing.Point(1, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 128);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // _descriptionLabel
            // 
            this._descriptionLabel.AutoSize = true;
            this._descriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this._descriptionLabel.Location = new System.Drawing.Point(135, 12);
            this._descriptionLabel.Name = "_descriptionLabel";
            this._descriptionLabel.Size = new System.Drawing.Size(53, 52);
            this._descriptionLabel.TabIndex = 2;
            this._descriptionLabel.Text = "label1\r\ndfdcbc\r\ncxvcbcxb\r\nxcvxcbbc\r\n";
            // 
            // _configureButton
            // 
            this._configureButton.Location = new System.Drawing.Point(344, 371);
            this._configureButton.Name = "_configureButton";
            this._configureButton.Size = new System.Drawing.Size(228, 23);
            this._configureButton.TabIndex = 3;
            this._configureButton.Text = "button1";
            this._configureButton.UseVisualStyleBackColor = true;
            this._configureButton.Click += new System.EventHandler(this._configureButton_Click);
            // 
            // _startButton
            // 
            this._startButton.Location = new System.Drawing.Point(138, 164);
            this._startButton.Name = "_startButton";
            this._startButton.Size = new System.Drawing.Size(555, 56);
            this._startButton.TabIndex = 4;
            this._startButton.Text = "button2";
            this._startButton.UseVisualStyleBackColor = true;
            this._startButton.Click += new System.EventHandler(this._startButton_Click);
            // 
            // _saveButton
            // 
            this._saveButton.Location = new System.Drawing.Point(138, 288);
            this._saveButton.Name = "_saveButton";
            this._saveButton.Size = new System.Drawing.Size(555, 56);
            this._saveButton.TabIndex = 5;
            this._saveButton.Text = "button3";
            this._saveButton.UseVisualStyleBackColor = true;
            this._saveButton.Click += new System.EventHandler(this._saveButton_Click);
            // 
            // _timer
            // 
            this._timer.Enabled = true;
            this._timer.Interval = 500;
            this._timer.Tick += new System.EventHandler(this._timer_Tick);
            // 
            // _tryButton
            // 
            this._tryButton.Location = new System.Drawing.Point(138, 226);
            this._tryButton.Name = "_tryButton";
            this._tryButton.Size = new System.Drawing.Size(555, 56);
            this._tryButton.TabIndex = 6;
            this._tryButton.Text = "button2";
            this._tryButton.UseVisualStyleBackColor = true;
            this._tryButton.Click += new System.EventHandler(this._tryButton_Click);
            // 
            // TalkOverDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(705, 406);
            this.Controls.Add(this._tryButton);
            this.Controls.Add(this._saveButton);
            this.Controls.Add(this._startButton);
            this.Controls.Add(this._configureButton);
            this.Controls.Add(this._descriptionLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TalkOverDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The timer is stopped so that its tick does not run against the disposed dialog.
        /// </summary>
        private void _cancelButton_Click(object sender, System.EventArgs e)
        {
            Close();
            _timer.Enabled = false;
            Dispose();
        }

        private void _configureButton_Click(object sender, System.EventArgs e)
        {
            // Opens the Windows Sound control panel on its second tab (index 1).
            Process.Start("control.exe", "mmsys.cpl,,1");
        }

        private void _startButton_Click(object sender, System.EventArgs e)
        {
            GeneralTool.CleanGC();

            // Built from a literal that matches TMP_FILE_PATH plus TMP_FILE_NAME; both must change
            // together.
            string real_file = GeneralTool.GetTmpPath() + "/tmp/tmp_to.set";

            // CreateDirectory does nothing if the folder already exists, so repeated runs are
            // fine.
            Directory.CreateDirectory(GeneralTool.GetTmpPath() + TMP_FILE_PATH);

            // The changes below are made on this new SEFile object, which is then saved to the
            // temp path.
            DataHandling.SEFile tmp_f = new DataHandling.SEFile(MainForm.Instance().getCurrentDoc());
            tmp_f.Filename = real_file;

            // remove musics and loop
            tmp_f.Musics.Clear();
            tmp_f.Loop = false;

            // Combined with the loop below, the show waits for a key at the start and at each
            // slide.
            tmp_f.WaitSpaceAtStart = true;

            foreach (DataHandling.SESlide s in tmp_f.Slides)
            {
                // A slide with both a key and a time transition keeps only the key transition, so
                // timing cannot advance it on its own.
                if (s.KeyTransition && s.TimeTransition)
                {
                    // Force select
                    s.TimeTransition = false;
                }
            }
            tmp_f.Save();

            _process = new Process();
            // The path is wrapped in quotes so that a temp folder containing spaces reaches se.exe
            // as a single argument.
            _process.StartInfo = new ProcessStartInfo(Application.StartupPath + @"\se.exe", "\"" + real_file + "\" -r");
            _process.StartInfo.WorkingDirectory = Application.StartupPath;
            _process.StartInfo.ErrorDialog = true;
            _process.StartInfo.ErrorDialogParentHandle = this.Handle;
            _process.StartInfo.UseShellExecute = false;
            _process.Start();

            // Stays disabled until _timer_Tick sees that the process has exited.
            _startButton.Enabled = false;
            _saveButton.Enabled = false;
            _tryButton.Enabled = false;
        }
 
        private void _saveButton_Click(object sender, System.EventArgs ea)
        {
            Save(null);
            
            Close();
            _timer.Enabled = false;
            Dispose();
        }

        /// <summary>
        /// With a null filename, edits the current document in place between
        /// SaveUndoState/FreezeUndoState and UnfreezeUndoState, and does not write it to disk. With
        /// a filename, builds a new SEFile at that path and saves it. Any exception is shown
        /// through DisplayError, and the unfreeze after the try block still runs.
        /// </summary>
        void Save(string filename)
        {

            try
            {
                DataHandling.SEFile file = MainForm.Instance().getCurrentDoc();

                if (filename != null)
                {
                    file = new DataHandling.SEFile(MainForm.Instance().getCurrentDoc());
                    file.Filename = filename;
                }
                else
                {
                    DataHandling.SEFile.SaveUndoState();
                    DataHandling.SEFile.FreezeUndoState();
                }
                // Any existing music is replaced by a single track starting at time 0 on the first
                // slide.
                file.Musics.Clear();

                DataHandling.SEMusic music = new DataHandling.SEMusic(file.GetNextFreeMusicID());
                file.Musics.Add(music);

                music.FadeIn = false;
                music.FadeOut = false;
                music.Enabled = true;
                music.Mode = 0;
                music.StartTime = 0;
                // An empty slide list throws here; the exception is caught below and reported as a
                // save error.
                music.SlideId = file.Slides[0].ID;
                music.Filename = @"\tmp\speak.mp3";

                // Get times
                List<int> times = new List<int>();
                // FileMode.Open throws if the timing file is missing, which ends in the same error
                // message.
                FileStream io = new FileStream(GeneralTool.GetTmpPath() + @"\tmp\ms_speakover.dat", FileMode.Open);
                using (BinaryReader br = new BinaryReader(io, Encoding.ASCII))
                {
                    // Reads 4-byte integers until the end of the file; 1–3 trailing bytes make
                    // ReadInt32 throw, and the save is reported as failed.
                    while (br.BaseStream.Position < br.BaseStream.Length)
                    {
                        // Each stored time is shifted by 500, so a stored 3000 becomes 3500.
                        int time = br.ReadInt32() + 500;
                        times.Add(time);
                    }
                }
                io.Close();

                GeneralTool.SetTimes(times, file);
                // The in-place case is not written to disk here.
                if (filename != null)
                {
                    file.Save();
                }
            }
            catch (Exception ex)
            {
                MainForm.Instance().DisplayError("Error when saving talkover: " + ex.Message);
            }
            if (filename == null)
            {
                DataHandling.SEFile.UnfreezeUndoState();
            }
        }

        /// <summary>
        /// Polls every 500 ms; once the process has exited, the buttons come back and the handle is
        /// released so the next run can start a new process.
        /// </summary>
        private void _timer_Tick(object sender, System.EventArgs e)
        {
            if (_process != null && _process.HasExited)
            {
                _startButton.Enabled = true;
                _saveButton.Enabled = true;
                _tryButton.Enabled = true;

                _process.Dispose();
                _process = null;
            }
        }

        private void _tryButton_Click(object sender, EventArgs e)
        {
            // Save in tmp file
            string real_file = GeneralTool.GetTmpPath() + "/tmp/tmp_to.set";

            // Writes the temp file with the music and timings before se.exe reads it.
            Save(real_file);

            _process = new Process();
            _process.StartInfo = new ProcessStartInfo(Application.StartupPath + @"\se.exe", "\"" + real_file + "\" -w");
            _process.StartInfo.WorkingDirectory = Application.StartupPath;
            _process.StartInfo.ErrorDialog = true;
            _process.StartInfo.ErrorDialogParentHandle = this.Handle;
            _process.StartInfo.UseShellExecute = false;
            _process.Start();

            _startButton.Enabled = false;
            _saveButton.Enabled = false;
            _tryButton.Enabled = false;
        }
    }
}
