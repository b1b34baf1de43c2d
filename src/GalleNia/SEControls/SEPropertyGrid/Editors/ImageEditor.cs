/*
 * Shows an image property as a label, a stretched bordered thumbnail and a choose button. The
 * property value is a GeneralTool.TImageInfo read and written through SEAttributeReflection. Its
 * filename is loaded into the thumbnail when the editor is built and again on each refreshValue. A
 * load failure is written to the log and leaves the thumbnail as it was. Choosing a file passes it
 * through GeneralTool.ResizeImageEx under a ".png" name, stores the returned info on the object
 * and then reloads the thumbnail.
 */
using System;
using System.Collections.Generic;
using SEForms.Forms;
using System.Drawing;
using GalleNia.Tools;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class ImageEditor : BaseEditor
    {
        public const int ID = 11;
        private SELabel _name = new SELabel();
        private SEButton _choose = new SEButton();
        private SEPictureBox _preview = new SEPictureBox();

        public ImageEditor(GalleNia.SEControls.SEPropertyGrid.SEPropertyItem item)
            : base(item)
        {
            _name.Text = item.DisplayName + ":";
            _preview.Border = true;
            _preview.Stretched = true;

            GeneralTool.TImageInfo img = (GeneralTool.TImageInfo)SEAttributeReflection.GetValue(item.Object, item.Name);
            try
            {
                // A failure here leaves the preview without an image but still builds the rest of
                // the editor, so the row appears with an empty thumbnail.
                _preview.Image = GeneralTool.LoadImageFromFile(img.filename);
            }
            catch (Exception ex)
            {
                Log.WriteInFile("ImageEditor::Constructor exception");
                Log.WriteInFile("filename: "+ img.filename);
                Log.WriteInFile("Exception: "+ ex.Message);
                Log.WriteInFile("Stack: "+ ex.StackTrace);
            }

            _choose.Text = Properties.Resources.ChooseLabel;
            _choose.Clicked += new EventHandler(_choose_Click);

            Add(_name);
            Add(_preview);
            Add(_choose);
        }

        /// <summary>
        /// The thumbnail is a fixed small box at the start of the value column, and the button is
        /// pinned to that column's right edge (x2 + w2 minus its own width).
        /// </summary>
        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            Size = new Size(Size.Width, dy(25)); 
            _name.Location = new Point(x1, dy(5));
            _name.Size = new Size(w1, dy(15));

            _preview.Location = new Point(x2, dy(2));
            _preview.Size = new Size(dx(27), dy(20));

            _choose.Location = new Point(x2 + w2 - dx(75), dy(2));
            _choose.Size = new Size(dx(75), dy(20));
        }

        public override void refreshValue()
        {
            // Reloads from whatever TImageInfo the object now holds, so it also picks up the value
            // written by _choose_Click.
            GeneralTool.TImageInfo img = (GeneralTool.TImageInfo)SEAttributeReflection.GetValue(_item.Object, _item.Name);
            try
            {
                _preview.Image = GeneralTool.LoadImageFromFile(img.filename);
            }
            catch (Exception ex)
            {
                Log.WriteInFile("ImageEditor::refreshValue exception");
                Log.WriteInFile("filename: " + img.filename);
                Log.WriteInFile("Exception: " + ex.Message);
                Log.WriteInFile("Stack: " + ex.StackTrace);
            }
        }

        private void _choose_Click(object sender, EventArgs e)
        {
            SEOpenDialog dialog = new SEOpenDialog();
            dialog.SetFilter(Properties.Resources.FilterImages);

            if (dialog.Show())
            {
                // Builds the target name by cutting the last four characters and appending ".png",
                // e.g. "photo.jpg" becomes "photo" + ".png" = "photo.png".
                string temporaryFileName = GeneralTool.GetFilename(dialog.Filename);
                temporaryFileName = temporaryFileName.Substring(0,temporaryFileName.Length - 4) + ".png";

                GeneralTool.TImageInfo imgInfo = GeneralTool.ResizeImageEx(
                                                    dialog.Filename
                                                    , temporaryFileName
                                                    , false);
                // The object keeps the TImageInfo returned by the resize, not the picked path, and
                // refreshValue then loads the preview from that returned info.
                SEAttributeReflection.SetValue(_item.Object, _item.Name, imgInfo);
                refreshValue();
            }
        }
    }
}
