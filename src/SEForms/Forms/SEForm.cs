/*
 * Wraps a skinned Windows Forms window behind the SEControl interface. init creates the nested
 * SESkinForm as the inner control and sets its border, taskbar entry, icon, start position, and
 * key, size and shown events. A form with no parent that is not a splash becomes the main window:
 * its placement is loaded from the current user's registry at creation and saved when it closes.
 * Only the main window and modal dialogs really close; other forms are hidden. Child controls
 * added through the controls wrapper are pushed below any toolbar and menu, while adding a menu or
 * toolbar later pushes the existing controls down instead.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Microsoft.Win32;
using McGiv.Win32.Forms;

using GalleNia;
using Tools = GalleNia.Tools;

namespace SEForms.Forms
{
    public class SEForm : SEControl
    {
        //
        // Form Constants
        //
        private const int TOOLBAR_HEIGHT = 70;
        private const int MENU_HEIGHT = 25;

        private controls _controls;
        /// <summary>
        /// True only for a form created without a parent and not as a splash; it decides whether
        /// placement is loaded and saved and whether Close really closes.
        /// </summary>
        private bool _mainWindow;
        private MenuStrip _menu;
        private SEToolbar _toolbar;

        /// <summary>
        /// Inside SEForm, the name SESkinForm resolves to this nested type rather than
        /// GalleNia.SESkinForm. It keeps a link back to its SEForm for the close confirmation and
        /// position saving.
        /// </summary>
        public class SESkinForm : System.Windows.Forms.Form
        {
            SEForm _parent;

            public SESkinForm(SEForm parent)
            {
                _parent = parent;
                this.BackgroundImage = SESkin.BackgroundBGImage;
                this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                this.DoubleBuffered = true;
                this.AutoScaleMode = AutoScaleMode.Font;
            }
            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                // A WM_SHOWME message brings the window forward through ShowMe; the message is
                // still passed on to the base handler.
                if (m.Msg == SEApplication.NativeMethods.WM_SHOWME)
                {
                    ShowMe();
                }
                base.WndProc(ref m);
            }

            protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
            {
                // A form that really closes asks its SEForm first. A false answer cancels the
                // close, and only an accepted close of the main window saves its placement.
                if (_parent.DisplayExitConfirmation() == false)
                {
                    e.Cancel = true;
                }
                else
                {
                    if (_parent._mainWindow == true)
                    {
                        Positioning.Save(_parent.InnerControl as Form, RegistryHive.CurrentUser, "seWndPosition");
                    }
                }
            }

            public void ShowMe()
            {
                // A minimized window comes back maximized, not at its previous normal size.
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Maximized;
                }

                // get our current "TopMost" value (ours will always be false though)
                bool top = TopMost;
                // make our form jump to the top of everything
                TopMost = true;
                // set it back to whatever it was
                TopMost = top;
            }
        }

        /// <summary>
        /// Returned by SEForm.Controls; it keeps no list of its own and works directly on the inner
        /// form's control collection.
        /// </summary>
        public class controls
        {
            SEForm _form;

            public controls(SEForm form)
            {
                _form = form;
            }

            public void Add(SEControl item)
            {
                // The offset is recomputed for each control from the current toolbar and menu.
                // With both set, a control placed at y 10 lands at y 105 (10 + 70 + 25). Controls
                // added before the toolbar or menu are moved by those setters instead.
                int offset;
                foreach (Control c in item.InnerControls)
                {
                    offset = 0;
                    if (_form._toolbar != null)
                    {
                        offset += TOOLBAR_HEIGHT;
                    }
                    if (_form._menu != null)
                    {
                        offset += MENU_HEIGHT;
                    }
                    c.Location = new Point(c.Location.X, c.Location.Y + offset);
                    _form.InnerControl.Controls.Add(c);
                }
            }

            public void Clear()
            {
                // Clears the inner form's whole collection, which also removes any menu strip or
                // toolbar; Count below includes them as well.
                _form.InnerControl.Controls.Clear();
            }

            public int Count
            {
                get
                {
                    return _form.InnerControl.Controls.Count;
                }
            }
        }

        /// <summary>
        /// The keys that SEForm_KeyDown reports to OnKeyDown; other keys are not passed on.
        /// </summary>
        protected enum TKeys
        {
            ESCAPE,
            RETURN,
            PAGEUP,
            PAGEDOWN,
            DELETE
        }

        /// <summary>
        /// Starts true and changes only through DialogClosedWithOk, so a value set during one
        /// showing carries into the next ShowModal.
        /// </summary>
        private bool _dialogOk=true;
        public bool DialogClosedWithOk
        {
            set { _dialogOk = value; }
            get { return _dialogOk; }
        }

        /// <summary>
        /// Centered on the screen, or on the parent when one is given, with an icon and no splash
        /// styling.
        /// </summary>
        public SEForm(int w, int h, bool resizable, bool textured, SEForm parent)
        {
            init(-1, -1, w, h, resizable, textured, parent, true, false);
        }

        /// <summary>
        /// With no parent this always becomes the main window; an x of -1 still means centered.
        /// </summary>
        public SEForm(int w, int h, int x, int y, bool resizable, bool textured)
        {
            init(x, y, w, h, resizable, textured, null, true, false);
        }

        /// <summary>
        /// Splash style whatever the last argument holds: borderless, topmost and without an icon.
        /// With no parent it is still not the main window.
        /// </summary>
        public SEForm(int w, int h, bool resizable, bool textured, SEForm parent, bool splash)
        {
            init(-1, -1, w, h, resizable, textured, parent, false, true);
        }
        
        /// <summary>
        /// Every other member reads the inner form created here, so this must run from a
        /// constructor before anything else touches the form.
        /// </summary>
        public void init(int x, int y, int w, int h, bool resizable, bool textured, SEForm parent, bool icon, bool splash)
        {
            _innerControl = new SESkinForm(this);

            //
            // The next line is on purpose, otherwise we can't just use the height and width, because of the
            // border and title bar.
            //
            (_innerControl as Form).ClientSize = new Size(w, h);

            (_innerControl as Form).SizeChanged += new EventHandler(SEForm_SizeChanged);
            (_innerControl as Form).KeyDown += new KeyEventHandler(SEForm_KeyDown);
            (_innerControl as Form).Shown += new EventHandler(SEForm_Shown);

            // Resizable forms get a sizable border with minimize and maximize boxes; all others
            // get a fixed single border without them.
            if (resizable == true)
            {
                (_innerControl as Form).FormBorderStyle = FormBorderStyle.Sizable;
                (_innerControl as Form).MaximizeBox = true;
                (_innerControl as Form).MinimizeBox = true;
            }
            else
            {
                (_innerControl as Form).FormBorderStyle = FormBorderStyle.FixedSingle;
                (_innerControl as Form).MaximizeBox = false;
                (_innerControl as Form).MinimizeBox = false;
            }

            // The splash settings come after the resizable choice, so they override its border
            // with none, and they keep the window above others.
            if (splash)
            {
                (_innerControl as Form).FormBorderStyle = FormBorderStyle.None;
                (_innerControl as Form).TopMost = true;
            }

            // Only a parentless form that is not a splash appears in the taskbar and counts as the
            // main window.
            if (parent == null)
            {
                if (splash)
                {
                    (_innerControl as Form).ShowInTaskbar = false;
                    _mainWindow = false;
                }
                else
                {
                    (_innerControl as Form).ShowInTaskbar = true;
                    _mainWindow = true;
                }
            }
            else
            {
                (_innerControl as Form).ShowInTaskbar = false;
                _mainWindow = false;
            }

            (_innerControl as Form).ShowIcon = false;
            // The icon stays hidden until extraction from the executable succeeds. On failure, the
            // message, the stack trace and any inner exception are logged, and the form continues
            // without an icon instead of throwing.
            if (icon)
            {
                Tools.Log.WriteInFile("SEForm::Init - about to set icon");
                try
                {
                    (_innerControl as Form).Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
                    (_innerControl as Form).ShowIcon = true;
                    Tools.Log.WriteInFile("SEForm::Init - icon ok");
                }
                catch (Exception ex)
                {
                    Tools.Log.WriteInFile("ERROR WHEN SETTING ICON EXCEPTION");
                    Tools.Log.WriteInFile(ex.Message);
                    Tools.Log.WriteInFile(ex.StackTrace);
                    if (ex.InnerException != null)
                    {
                        Tools.Log.WriteInFile("INNER EXCEPTION");
                        Tools.Log.WriteInFile(ex.InnerException.Message);
                        Tools.Log.WriteInFile(ex.InnerException.StackTrace);
                    }
                }
            }

            // Only x is tested: an x of -1 centers the form on the screen, or on the parent when
            // there is one, and y is then ignored.
            if (x == -1)
            {
                if (parent == null)
                {
                    (_innerControl as Form).StartPosition = FormStartPosition.CenterScreen;
                }
                else
                {
                    (_innerControl as Form).StartPosition = FormStartPosition.CenterParent;
                }
            }
            else
            {
                (_innerControl as Form).StartPosition = FormStartPosition.Manual;
                (_innerControl as Form).Location = new Point(x, y);
            }
            // For the main window only, the saved placement is loaded after the start position is
            // chosen. It uses the same value name that OnClosing saves to.
            if (_mainWindow == true)
            {
                Positioning.Load(InnerControl, RegistryHive.CurrentUser, "seWndPosition");
            }

        }

        /// <summary>
        /// Raised from SEForm_Shown rather than directly by the inner form.
        /// </summary>
        public event EventHandler Shown;
        private void SEForm_Shown(object sender, EventArgs e)
        {
            if (Shown != null)
            {
                // Mono raises Shown before the form's message loop runs; the handlers run from
                // the loop, as they do on Windows, so a handler may close and dispose the form.
                (_innerControl as Form).BeginInvoke(Shown, sender, e);
            }
        }

        /// <summary>
        /// With true, the form's KeyDown also sees keys pressed while a child control has focus, so
        /// OnKeyDown receives them too.
        /// </summary>
        public bool KeyPreview
        {
            set
            {
                (_innerControl as Form).KeyPreview = value;
            }
        }
        private void SEForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Prior and Next are the Keys names for Page Up and Page Down. Modifiers are ignored,
            // so Shift+Escape still reports ESCAPE.
            if (e.KeyCode == Keys.Escape)
            {
                OnKeyDown(TKeys.ESCAPE);
            }
            else if (e.KeyCode == Keys.Return)
            {
                OnKeyDown(TKeys.RETURN);
            }
            else if (e.KeyCode == Keys.Prior)
            {
                OnKeyDown(TKeys.PAGEUP);
            }
            else if (e.KeyCode == Keys.Next)
            {
                OnKeyDown(TKeys.PAGEDOWN);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                OnKeyDown(TKeys.DELETE);
            }
        }

        protected virtual void OnKeyDown(TKeys k)
        {
        }

        /// <summary>
        /// Forwards the inner form's SizeChanged event, with the inner form as sender.
        /// </summary>
        public event EventHandler SizeChanged;
        private void SEForm_SizeChanged(object sender, EventArgs e)
        {
            if (SizeChanged != null)
            {
                SizeChanged(sender, e);
            }
        }

        /// <summary>
        /// The main window really closes: OnClosing asks the exit confirmation and saves the
        /// position, and the application ends with it. A modal form is closed too, which ends
        /// ShowDialog (under mono, hiding it would leave the other windows disabled). Any other
        /// form is only hidden, so OnClosing is not raised.
        /// </summary>
        public void Close()
        {
            // Modal is true while the inner form is shown through ShowDialog, that is, by
            // ShowModal or ShowModalDontWait.
            if (_mainWindow || (_innerControl as Form).Modal)
            {
                (_innerControl as Form).Close();
                return;
            }
            (_innerControl as Form).Visible = false;
        }

        public Size ClientSize
        {
            get
            {
                return (_innerControl as Form).ClientSize;
            }
        }

        public void AddMenuItem(SEMenuItem m)
        {
            if (_menu == null)
            {
                // The strip is created on the first call only; later items go into the same strip.
                _menu = new MenuStrip();

                _menu.BackColor = SESkin.MenuBGColor;

                (InnerControl as Form).MainMenuStrip = _menu;

                int offset = MENU_HEIGHT;

                // Existing controls other than tool strips move down by the menu height. Controls
                // added afterwards through Controls get their offset when they are added.
                foreach (Control c in InnerControl.Controls)
                {
                    if (!(c is ToolStrip))
                    {
                        c.Location = new Point(c.Location.X, c.Location.Y + offset);
                    }
                }
                (InnerControl as Form).Controls.Add((InnerControl as Form).MainMenuStrip);
            }

            (InnerControl as Form).MainMenuStrip.Items.Add(m.InnerControl as ToolStripItem);

        }

        public SEToolbar Toolbar
        {
            get { return _toolbar; }
            // Each assignment moves every control already on the form down by the toolbar height,
            // a menu strip included, and then adds the toolbar's control. Assigning again moves
            // them all once more.
            set
            {
                _toolbar = value;
                int offset = TOOLBAR_HEIGHT;

                foreach (Control c in InnerControl.Controls)
                {
                    c.Location = new Point(c.Location.X, c.Location.Y + offset);
                }
                (InnerControl as Form).Controls.Add(_toolbar.InnerControl);
            }
        }

        public void Show()
        {
            (_innerControl as Form).Show();
        }

        public bool ForceShow
        {
            set
            {
            }
        }

        /// <summary>
        /// ShowDialog returns once the dialog closes. The result is whatever DialogClosedWithOk
        /// holds at that point, which is true unless something set it false.
        /// </summary>
        public bool ShowModal()
        {
            (_innerControl as Form).ShowDialog();
            return _dialogOk;
        }
        /// <summary>
        /// Same as ShowModal, but with the parent's inner form as owner, so the dialog stays over
        /// that window.
        /// </summary>
        public bool ShowModalDontWait(SEForm parent)
        {

            (_innerControl as Form).ShowDialog(parent.InnerControl);
            return _dialogOk;
        }

        public string Text
        {
            get { return (_innerControl as Form).Text; }
            set { (_innerControl as Form).Text = value; }
        }

        public bool Maximized
        {
            get { return (_innerControl as Form).WindowState == FormWindowState.Maximized; }
            set
            {
                if (value)
                {
                    (_innerControl as Form).WindowState = FormWindowState.Maximized;
                }
                else
                {
                    (_innerControl as Form).WindowState = FormWindowState.Normal;
                }
            }
        }

        public void Focus()
        {
            (_innerControl as Form).Focus();
        }

        public bool WaitCursor
        {
            set
            {
                if (value)
                {
                    (_innerControl as Form).Cursor = Cursors.WaitCursor;
                }
                else
                {
                    (_innerControl as Form).Cursor = Cursors.Default;
                }
            }
        }

        public Color BackColor
        {
            set
            {
                (_innerControl as Form).BackColor = value;
            }
        }

        public Graphics CreateGraphics()
        {
            return (_innerControl as Form).CreateGraphics();
        }

        /// <summary>
        /// Returning false from an override keeps a closing form open. OnClosing calls this, so
        /// forms that Close only hides are never asked.
        /// </summary>
        public virtual bool DisplayExitConfirmation()
        {
            return true;
        }

        public controls Controls
        {
            get
            {
                // Created on first access and reused afterwards.
                if (_controls == null)
                {
                    _controls = new controls(this);
                }
                return _controls;
            }
        }
    }
}
