/*
 * Runs an external player on a temporary copy of the current document, then applies integer times
 * read from a temp data file back to a document. Start saves a copy with looping off and launches
 * se.exe with -m. Try writes a copy with the times applied and launches se.exe with -w. Both store
 * the launched process in _process, and a 500 ms timer re-enables the buttons once that process
 * has exited. Save stores the times in the live document, with undo state, and closes the dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using GalleNia.DataHandling;
using Utils;

namespace GalleNia {

	internal class MusicSyncDlg:SESkinForm
	{
		/// <summary>
		/// Appended to GeneralTool.GetTmpPath(); Start and Try write the same temp document, so
		/// each launch overwrites the previous copy.
		/// </summary>
		const String TMP_FILE_PATH = "/tmp/";
		const String TMP_FILE_NAME = "tmp_ms.set";
		
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label _descriptionLabel;
		private System.Windows.Forms.Button _startButton;
		private System.Windows.Forms.Button _saveButton;
		private System.Windows.Forms.Button _cancelButton;
		private System.Windows.Forms.Timer _timer;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button _tryPlayButton;
		
		/// <summary>
		/// Set by Start and Try, and cleared by _timer_Tick after the process exits; null means no
		/// launch is pending.
		/// </summary>
		private Process _process = null;
		
		public MusicSyncDlg()
		{
			InitializeComponent();
			SetText();
			// Save and Try stay disabled until a launched process has exited and the timer enables
			// them.
			_saveButton.Enabled = false;
			_tryPlayButton.Enabled = false;
		}
		
		private void SetText() {
			this.Text = global::GalleNia.Properties.Resources.MusicSync_title;
			this._descriptionLabel.Text = global::GalleNia.Properties.Resources.MusicSync_desc;
			this._saveButton.Text = global::GalleNia.Properties.Resources.MusicSync_SaveButton;
			this._startButton.Text = global::GalleNia.Properties.Resources.MusicSync_StartButton;
			this._cancelButton.Text = global::GalleNia.Properties.Resources.cancelButton;
			this._tryPlayButton.Text = global::GalleNia.Properties.Resources.MusicSync_TryButton;
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._cancelButton = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this._descriptionLabel = new System.Windows.Forms.Label();
			this._startButton = new System.Windows.Forms.Button();
			this._saveButton = new System.Windows.Forms.Button();
			this._timer = new System.Windows.Forms.Timer(this.components);
			this._tryPlayButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// _cancelButton
			// 
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancelButton.Location = new System.Drawing.Point(588, 385);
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
			this.pictureBox1.Image = global::GalleNia.Properties.Resources.turntable;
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
			this._descriptionLabel.Size = new System.Drawing.Size(64, 68);
			this._descriptionLabel.TabIndex = 2;
			this._descriptionLabel.Text = "label1\r\ndfdcbc\r\ncxvcbcxb\r\nxcvxcbbc\r\n";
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
			// _tryPlayButton
			// 
			this._tryPlayButton.Location = new System.Drawing.Point(138, 226);
			this._tryPlayButton.Name = "_tryPlayButton";
			this._tryPlayButton.Size = new System.Drawing.Size(555, 56);
			this._tryPlayButton.TabIndex = 6;
			this._tryPlayButton.Text = "button2";
			this._tryPlayButton.UseVisualStyleBackColor = true;
			this._tryPlayButton.Click += new System.EventHandler(this._tryPlayButton_Click);
			// 
			// MusicSyncDlg
			// 
			this.AutoSize = true;
			this.CancelButton = this._cancelButton;
			this.ClientSize = new System.Drawing.Size(705, 420);
			this.Controls.Add(this._tryPlayButton);
			this.Controls.Add(this._saveButton);
			this.Controls.Add(this._startButton);
			this.Controls.Add(this._descriptionLabel);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this._cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MusicSyncDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		#region event listeners
		
		private void _cancelButton_Click(object sender, System.EventArgs e)
		{
			Close();
			// Stops the polling timer before the form is disposed.
			_timer.Enabled = false;
			Dispose();
		}
		
		private void _startButton_Click(object sender, EventArgs e) {
			GeneralTool.CleanGC();
			String tmpFile = GeneralTool.GetTmpPath() + TMP_FILE_PATH + TMP_FILE_NAME;
			
			Directory.CreateDirectory(GeneralTool.GetTmpPath() + TMP_FILE_PATH);
			
			SEFile seFile = new SEFile(MainForm.Instance().getCurrentDoc());
			seFile.Filename = tmpFile;
			seFile.Loop = false;
			seFile.WaitSpaceAtStart = true;
			// Slides with both transitions lose the time transition, so only the key transition
			// remains in the temp copy.
			foreach (SESlide slide in seFile.Slides) {
				if (slide.KeyTransition && slide.TimeTransition) {
					slide.TimeTransition = false;
				}
			}
			seFile.Save();
			
			_process = new Process();
			_process.StartInfo = new ProcessStartInfo(
					   System.Windows.Forms.Application.StartupPath + "\\se.exe",
					   "\"" + tmpFile + "\" -m");
			_process.StartInfo.WorkingDirectory = System.Windows.Forms.Application.StartupPath;
			_process.StartInfo.ErrorDialog = true;
			_process.StartInfo.ErrorDialogParentHandle = Handle;
			_process.StartInfo.UseShellExecute = false;
			_process.Start();
			
			// All three buttons stay disabled until _timer_Tick sees the process exit.
			_startButton.Enabled = false;
			_saveButton.Enabled = false;
			_tryPlayButton.Enabled = false;
		}
		
		private void _saveButton_Click(object sender, EventArgs ea) {
			Save(null);
			
			Close();
			_timer.Enabled = false;
			Dispose();
		}
		
		/// <summary>
		/// With null, the times go into the live document after saving and freezing undo state, and
		/// nothing is written to disk; undo is unfrozen even after an error. With a name, the times
		/// go into a copy saved under that name.
		/// </summary>
		private void Save(String filename) {
			try {
				SEFile file = MainForm.Instance().getCurrentDoc();
				if (filename != null) {
					file = new SEFile(MainForm.Instance().getCurrentDoc());
					file.Filename = filename;
				} else {
					SEFile.SaveUndoState();
					SEFile.FreezeUndoState();
				}
				
				List<int> times = new List<int>();
				
				// FileMode.Open throws if the file is missing; the catch below reports that.
				FileStream fs = new FileStream(GeneralTool.GetTmpPath() + "\\tmp\\ms_speakover.dat", FileMode.Open);
				using (BinaryReader binReader = new BinaryReader(fs, System.Text.Encoding.ASCII)) {
					// Reads little-endian Int32 values until the end, so a 12-byte file yields
					// three times; a trailing partial value throws EndOfStreamException.
					while (binReader.BaseStream.Position < binReader.BaseStream.Length) {
						times.Add(binReader.ReadInt32());
					}
				}
				fs.Close();
				
				GeneralTool.SetTimes(times, file);
				
				if (filename != null) {
					file.Save();
				}
			} catch (Exception e) {
				// The error is shown and not rethrown, so the calling handler continues.
				MainForm.Instance().DisplayError("Error when saving music synchronization: " + e.Message);
			}
			
			if (filename == null) {
				SEFile.UnfreezeUndoState();
			}
		}
		
		private void _timer_Tick(Object sender, EventArgs e) {
			// Disposing and nulling the process makes later ticks do nothing until the next
			// launch.
			if (_process != null && _process.HasExited) {
				_startButton.Enabled = true;
				_saveButton.Enabled = true;
				_tryPlayButton.Enabled = true;
				_process.Dispose();
				_process = null;
			}
		}
		
		private void _tryPlayButton_Click(object sender, EventArgs e) {
			String tmpFile = GeneralTool.GetTmpPath() + TMP_FILE_PATH + TMP_FILE_NAME;
			
			// If Save fails, its error is shown and the player still starts on whatever temp file
			// exists.
			Save(tmpFile);
			
			_process = new Process();
			_process.StartInfo = new ProcessStartInfo(
					   System.Windows.Forms.Application.StartupPath + "\\se.exe",
					   "\"" + tmpFile + "\" -w");
			_process.StartInfo.WorkingDirectory = System.Windows.Forms.Application.StartupPath;
			_process.StartInfo.ErrorDialog = true;
			_process.StartInfo.ErrorDialogParentHandle = Handle;
			_process.StartInfo.UseShellExecute = false;
			_process.Start();
			
			_startButton.Enabled = false;
			_saveButton.Enabled = false;
			_tryPlayButton.Enabled = false;
		}
		#endregion
	}
}
