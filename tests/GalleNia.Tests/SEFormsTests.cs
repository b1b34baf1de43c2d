/*
 * Tests SEForms controls on their own, with no MainForm: radio-button grouping and the order of
 * Clicked events, NumericUpDown clamping with Changed, a menu item's click reaching its Clicked,
 * the width a scroll control leaves its view, and Positioning saving and loading form placement
 * under a registry key. Each test builds its controls directly and checks their state or the
 * senders its handlers recorded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using McGiv.Win32.Forms;
using Microsoft.Win32;
using SEForms.Forms;
using Xunit;

namespace GalleNia.Tests
{
    public class SEFormsTests
    {
        [Fact]
        public void GroupedRadioButtonsKeepOneChecked()
        {
            SERadioButton a = new SERadioButton();
            SERadioButton b = new SERadioButton();
            SERadioButton c = new SERadioButton();
            // Each button is grouped with both others, so any one of them being checked can
            // uncheck the rest.
            a.GroupedWith(b); a.GroupedWith(c);
            b.GroupedWith(a); b.GroupedWith(c);
            c.GroupedWith(a); c.GroupedWith(b);
            // Checked is set before the handlers are attached, so only the switch to b is
            // recorded.
            a.Checked = true;

            List<object> senders = new List<object>();
            EventHandler record = delegate(object sender, EventArgs e) { senders.Add(sender); };
            a.Clicked += record;
            b.Clicked += record;
            c.Clicked += record;
            b.Checked = true;

            Assert.False(a.Checked);
            Assert.True(b.Checked);
            Assert.False(c.Checked);
            // The button that lost the check reports first, so b's handlers see the final state.
            Assert.Equal(new object[] { a, b }, senders.ToArray());
        }

        [Fact]
        public void NumericUpDownKeepsValueInRangeAndRaisesChanged()
        {
            SENumericUpDown n = new SENumericUpDown();
            n.Min = 0;
            n.Max = 10;
            List<object> senders = new List<object>();
            n.Changed += delegate(object sender, EventArgs e) { senders.Add(sender); };

            // 25 is above Max 10 and comes back as 10; -3 is below Min 0 and comes back as 0; each
            // of the two assignments raises Changed once with n as sender.
            n.Value = 25;
            Assert.Equal(10f, n.Value);
            n.Value = -3;
            Assert.Equal(0f, n.Value);
            Assert.Equal(new object[] { n, n }, senders.ToArray());
        }

        [Fact]
        public void MenuItemClickReachesClickedWithItselfAsSender()
        {
            SEMenuItem menu = new SEMenuItem("File");
            SEMenuItem item = new SEMenuItem("Open");
            menu.AddItem(item);
            object received = null;
            item.Clicked += delegate(object sender, EventArgs e) { received = sender; };

            (item.InnerControl as ToolStripItem).PerformClick();

            Assert.Same(item, received);
        }

        [Fact]
        public void ScrollControlWithoutHScrollLeavesRoomForTheVerticalBar()
        {
            SEScrollControl scroll = new SEScrollControl();
            scroll.Size = new Size(200, 100);
            SEPanel view = new SEPanel();
            view.Size = new Size(300, 500);
            scroll.InnerView = view;
            // With the scroll control 200 wide and a vertical bar 17 wide, for example, the view
            // may be at most 183 wide.
            scroll.HScroll = false;

            Assert.True(view.Size.Width <= 200 - SystemInformation.VerticalScrollBarWidth);
            // The view is narrowed again when it grows later.
            view.Size = new Size(400, 600);
            Assert.True(view.Size.Width <= 200 - SystemInformation.VerticalScrollBarWidth);
        }

        [Fact]
        public void PositioningSavesAndRestoresThePlacement()
        {
            // A fresh key per run keeps runs apart; the finally block removes it, and false there
            // means an absent key raises nothing.
            string key = "GalleNiaTests_" + Guid.NewGuid().ToString("N");
            try
            {
                using (Form saved = new Form())
                using (Form restored = new Form())
                {
                    // Manual start position makes the Bounds set here the placement that Save
                    // writes.
                    saved.StartPosition = FormStartPosition.Manual;
                    saved.Bounds = new Rectangle(40, 50, 320, 240);
                    Positioning.Save(saved, RegistryHive.CurrentUser, key);

                    Positioning.Load(restored, RegistryHive.CurrentUser, key);

                    Assert.Equal(new Rectangle(40, 50, 320, 240), restored.Bounds);
                    Assert.Equal(FormWindowState.Normal, restored.WindowState);
                    Assert.Equal(FormStartPosition.Manual, restored.StartPosition);
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
            }
        }
    }
}
