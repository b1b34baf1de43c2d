namespace GalleNia.Exportation
{
    partial class ExportNameCtrl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._buttonFilename = new System.Windows.Forms.Button();
            this._labelName = new System.Windows.Forms.Label();
            this._labelFilename = new System.Windows.Forms.Label();
            this._textBoxName = new System.Windows.Forms.TextBox();
            this._textBoxFilename = new System.Windows.Forms.TextBox();
            this._labelCaption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _buttonFilename
            // 
            this._buttonFilename.Location = new System.Drawing.Point(355, 48);
            this._buttonFilename.Name = "_buttonFilename";
            this._buttonFilename.Size = new System.Drawing.Size(75, 23);
            this._buttonFilename.TabIndex = 0;
            this._buttonFilename.Text = "button1";
            this._buttonFilename.UseVisualStyleBackColor = true;
            this._buttonFilename.Click += new System.EventHandler(this._buttonFilename_Click);
            // 
            // _labelName
            // 
            this._labelName.AutoSize = true;
            this._labelName.Location = new System.Drawing.Point(23, 25);
            this._labelName.Name = "_labelName";
            this._labelName.Size = new System.Drawing.Size(35, 13);
            this._labelName.TabIndex = 1;
            this._labelName.Text = "label1";
            // 
            // _labelFilename
            // 
            this._labelFilename.AutoSize = true;
            this._labelFilename.Location = new System.Drawing.Point(23, 54);
            this._labelFilename.Name = "_labelFilename";
            this._labelFilename.Size = new System.Drawing.Size(35, 13);
            this._labelFilename.TabIndex = 2;
            this._labelFilename.Text = "label2";
            // 
            // _textBoxName
            // 
            this._textBoxName.Location = new System.Drawing.Point(144, 22);
            this._textBoxName.Name = "_textBoxName";
            this._textBoxName.Size = new System.Drawing.Size(286, 20);
            this._textBoxName.TabIndex = 3;
            this._textBoxName.TextChanged += new System.EventHandler(this._textBoxName_TextChanged);
            // 
            // _textBoxFilename
            // 
            this._textBoxFilename.Location = new System.Drawing.Point(144, 51);
            this._textBoxFilename.Name = "_textBoxFilename";
            this._textBoxFilename.ReadOnly = true;
            this._textBoxFilename.Size = new System.Drawing.Size(205, 20);
            this._textBoxFilename.TabIndex = 4;
            // 
            // _labelCaption
            // 
            this._labelCaption.Location = new System.Drawing.Point(23, 88);
            this._labelCaption.Name = "_labelCaption";
            this._labelCaption.Size = new System.Drawing.Size(407, 189);
            this._labelCaption.TabIndex = 5;
            this._labelCaption.Text = "label1";
            // 
            // ExportNameCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this._labelCaption);
            this.Controls.Add(this._textBoxFilename);
            this.Controls.Add(this._textBoxName);
            this.Controls.Add(this._labelFilename);
            this.Controls.Add(this._labelName);
            this.Controls.Add(this._buttonFilename);
            this.Name = "ExportNameCtrl";
            this.Size = new System.Drawing.Size(450, 290);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button _buttonFilename;
        private System.Windows.Forms.Label _labelName;
        private System.Windows.Forms.Label _labelFilename;
        private System.Windows.Forms.TextBox _textBoxName;
        private System.Windows.Forms.TextBox _textBoxFilename;
        private System.Windows.Forms.Label _labelCaption;
    }
}
