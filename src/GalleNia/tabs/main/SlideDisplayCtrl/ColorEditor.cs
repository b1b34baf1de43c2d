using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    /// <summary>
    /// Standard property grid editor named by the [Editor] attributes of the colour properties of
    /// SEText2DObject, SEText3DObject and SECubeObject. The program's own grid uses
    /// GalleNia.SEControls.SEPropertyGrid.Editors.ColorEditor instead.
    /// </summary>
    public class ColorEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Opens a colour dialog on the current colour. Cancel keeps the old value.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                if (value is Color)
                    dlg.Color = (Color)value;
                if (dlg.ShowDialog() == DialogResult.OK)
                    return dlg.Color;
            }
            return value;
        }
    }
}
