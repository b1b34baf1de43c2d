/*
 * Shows editors for the property items of a selected component. A new selection cleans up the old
 * editors, then stacks a title label for each section and one editor per item top to bottom, and
 * sizes the panel to fit the stack. Re-assigning the same item only refreshes the existing
 * editors' values. NeedKeyEvents reports whether any editor currently shown wants keyboard input.
 */
using SEForms.Forms;
using System.Drawing;
using System.Windows.Forms;
using GalleNia.SEControls.SEPropertyGrid.Editors;

namespace GalleNia.SEControls.SEPropertyGrid
{
    public class SEPropertyControl : SEPanel
    {
        private SEBasePropertyComponent _item = null;
        public SEBasePropertyComponent SelectedItem
        {
            get
            {
                return _item;
            }
            set
            {
                // The same item, null included, refreshes values in place. Any other value, null
                // included, rebuilds the whole layout.
                if (_item == value)
                {
                    updateValues();
                    return;
                }
                _item = value;
                initValues(); 
            }
        }
        public bool NeedKeyEvents
        {
            get
            {
                    // Section labels are skipped, and the first BaseEditor asking for key events
                    // decides the result.
                    for (int i = 0; i < NumberControls; i++)
                    {
                        SEControl propertyControl = GetControl(i);
                        if (propertyControl is BaseEditor)
                            if ((propertyControl as BaseEditor).NeedKeyEvents)
                                return true;
                    }
                return false;
            }
        }
        public SEPropertyControl():base()
        {
            InitializeComponent();
        }
        public void initValues()
        {
            SEPerf.Start("SEPropertyControlLayout");
            
            // Each old editor gets CleanUp before ClearControls removes it.
            for (int i = 0; i < NumberControls; i++)
            {
                SEControl propertyControl = GetControl(i);
                if (propertyControl is BaseEditor)
                {
                    ((BaseEditor)propertyControl).CleanUp();
                }
            }
            ClearControls();

            
            if (_item == null)
            {
                // With nothing selected the panel collapses to 0 by 0.
                Size = new System.Drawing.Size(0, 0);
                return;
            }

            int offset = 0;
            int offsetX = 5;
            // This sentinel makes the first item always start a section, so a title precedes the
            // first editor.
            string lastSection = "SE_unknown";
            foreach (SEPropertyItem propertyItem in _item.PropertyItems)
            {
                // A new title appears whenever the section differs from the previous item's. For
                // example, sections A, A, B, A produce titles A, B, A.
                if (propertyItem.Section != lastSection)
                {
                    // Each section adds a 10-unit gap, then a 15-high title in a 20-unit step, all
                    // DPI-scaled.
                    offset += GeneralTool.ConvertUsingDPIY(10);
                    lastSection = propertyItem.Section;

                    SELabel lTitle = new SELabel(SELabel.LabelType.GRADIENT2);
                    lTitle.Text = propertyItem.Section;
                    lTitle.Location = new System.Drawing.Point(offsetX, offset);
                    lTitle.Size = new System.Drawing.Size(GeneralTool.ConvertUsingDPIX(250) - 5, GeneralTool.ConvertUsingDPIY(15));
                    offset += GeneralTool.ConvertUsingDPIY(20);
                    Add(lTitle);
                }
                BaseEditor _editor = EditorFactory.Create(propertyItem);
                _editor.Location = new System.Drawing.Point(offsetX, offset);
                // InitSize must run first, because the editor's resulting height is what advances
                // offset.
                _editor.InitSize();
                int height = _editor.Size.Height;
                offset += height;
                Add(_editor);
            }
            offset += 50;
            // The width is a scaled 250. The height is the stacked offset plus 50, passed through
            // ConvertUsingDPIX.
            Size = new System.Drawing.Size(GeneralTool.ConvertUsingDPIX(250), GeneralTool.ConvertUsingDPIX(offset));
            SEPerf.End("SEPropertyControlLayout");
        }
        public void updateValues()
        {
            for (int i = 0; i < NumberControls; i++)
            {
                SEControl propertyControl = GetControl(i);
                if (propertyControl is BaseEditor)
                {
                    ((BaseEditor)propertyControl).refreshValue();
                }
            }
        }
        private void InitializeComponent()
        {
        }
    }
}
