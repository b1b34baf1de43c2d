/*
 * Provides a background-choice panel with its list hidden and one fixed entry, which sizes a
 * banner background editor for the current slide's background into its properties area.
 */
using System;
using System.Drawing;
using SEForms;
using SEForms.Forms;
using GalleNia.tabs.common;
using GalleNia.DataHandling;

namespace GalleNia.SelraFen
{
  internal class BannerBackgroundSelectionPanel : BaseSelectionPanel
  {
    public BannerBackgroundSelectionPanel()
      : base(Properties.Resources.TitleBackgroundChoice, Properties.Resources.TitleBackgroundProperties, Properties.Resources.background)
    {
      addItem(0, "", Properties.Resources.Icon_transition_falldown, false);
    }

    private void _propertiesBox_Resize(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Keeps a 70-pixel label column at the left and gives the properties box the remaining width,
    /// so a 400-wide panel leaves 330.
    /// </summary>
    protected override void OnResize()
    {
      Size s = Size;
      _verticalLabel.Location = new System.Drawing.Point(0, 0);
      _verticalLabel.Size = new System.Drawing.Size(70, s.Height + 1);

      _propertiesBox.Location = new System.Drawing.Point(70, 0);
      _propertiesBox.Size = new System.Drawing.Size(s.Width - 70, s.Height);
    }
    protected override void setLayout()
    {
      // With the list hidden, the selection is pinned to item 0, the only entry the constructor
      // adds.
      _listview.Visible = false;
      _listview.Selected = 0;
      Add(_verticalLabel);
      Add(_propertiesBox);

      _propertiesBox.ClearControls();
      _propertiesBox.Add(_noProperties);
    }
    protected override SEPanel OnSelectionChange(int id)
    {
      // The id is ignored and the editor is built from the background of the current slide.
      SEBackground b = CurrentFile.getBackground(CurrentFile.Slides[CurrentSlide].BackgroundID);
      SEPanel p = new BG_BannerBasic(b);
      Size s = Size;

      // For a 400×300 panel this gives a 310×280 editor.
      p.Size = new Size(s.Width - 90, s.Height - 20);
      return p;
    }
    protected override int GetSelectedType()
    {
      return 0;
    }
    
  }
}
