using System;
using System.ComponentModel;
using System.Drawing.Design;
using SEForms.Forms;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    /// <summary>
    /// Standard property grid editor named by the [Editor] attribute of SEMovieObject.Filename.
    /// </summary>
    public class MovieFileNameEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Asks for a movie file and converts it with VideoSelectAudioForm, as the double-click
        /// edit in Tab does, then returns the converted file. Cancel keeps the old value.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SEOpenDialog ofd = new SEOpenDialog();
            ofd.SetFilter(Properties.Resources.FilterVideos);
            if (ofd.Show())
            {
                VideoSelectAudioForm f = new VideoSelectAudioForm(ofd.Filename);
                if (f.ShowModal())
                    return f.OutName;
            }
            return value;
        }
    }
}
