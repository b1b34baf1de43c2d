/*
 * Edits a particle background made of a general page and five emitters, each with nine hidden
 * pages placed at the same spot. A tree view chooses which single page is visible. Parameters go
 * through one sequential ParameterParser: the general block, then five enabled flags, then for
 * each emitter the image, colour, speed, size, rotation, start position, physics, other, two spare
 * ints and emitter blocks. getValues and setValues must keep that exact order. Pages call
 * CallValuesToParameter on every edit. Enabling or disabling an emitter goes through UpdateTree,
 * which rebuilds that emitter's child nodes.
 */
namespace GalleNia.Backgrounds {
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using GalleNia.DataHandling;
    using GalleNia.Properties;
    using System.Collections.Generic;
    using GalleNia.Backgrounds.BG_ParticleExPanels;
    
    
    public class BG_ParticleEx : GalleNia.Backgrounds.BaseBackground {
        
        public const bool FULL_ONLY = true;
        
        private BG_ParticleExPanels.GeneralPanel _general;
        
        /// <summary>
        /// Each page list is indexed by emitter, 0 to 4, and is filled only in the constructor's
        /// property-GUI branch. Without that branch the lists stay empty.
        /// </summary>
        private System.Collections.Generic.List<BG_ParticleExPanels.EmitterPanel> _emitters = new List<EmitterPanel>();
        
        private System.Collections.Generic.List<BG_ParticleExPanels.ColorAlphaPanel> _colors = new List<BG_ParticleExPanels.ColorAlphaPanel>();
        
        private System.Collections.Generic.List<BG_ParticleExPanels.ImagePanel> _images = new List<BG_ParticleExPanels.ImagePanel>();
        
        private System.Collections.Generic.List<BG_ParticleExPanels.SizePanel> _sizes = new List<BG_ParticleExPanels.SizePanel>();
        
        private System.Collections.Generic.List<BG_ParticleExPanels.SpeedPanel> _speeds = new List<BG_ParticleExPanels.SpeedPanel>();
        
        private System.Collections.Generic.List<BG_ParticleExPanels.StartPosPanel> _startPos = new List<BG_ParticleExPanels.StartPosPanel>();
        
        private System.Collections.Generic.List<BG_ParticleExPanels.RotationPanel> _rotations = new List<BG_ParticleExPanels.RotationPanel>();
        
        private System.Collections.Generic.List<BG_ParticleExPanels.OtherPanel> _others = new List<BG_ParticleExPanels.OtherPanel>();
        
        private System.Collections.Generic.List<BG_ParticleExPanels.PhysicsPanel> _physics = new List<BG_ParticleExPanels.PhysicsPanel>();
        
        private System.Windows.Forms.TreeNode _root;
        
        /// <summary>
        /// Holds the five emitter tree nodes, created in SetText. A node's index matches the index
        /// of its pages in the panel lists.
        /// </summary>
        private System.Collections.Generic.List<System.Windows.Forms.TreeNode> _emtn = new System.Collections.Generic.List<System.Windows.Forms.TreeNode>();
        
        /// <summary>
        /// Marks each emitter as enabled. An enabled emitter's node gets child page nodes, and the
        /// flags are saved ahead of the emitter blocks.
        /// </summary>
        private bool[] _emEnabled = new bool[5];
        
        private System.Windows.Forms.TreeView _treeView;
        
        public static int BASE_BACKGROUND_ID = 120;
        
        /// <summary>
        /// Builds only the tree view and its nodes. No pages are created, and _general stays null.
        /// </summary>
        public BG_ParticleEx() {
            this.InitializeComponent();
            this.SetText();
        }
        
        public BG_ParticleEx(SEBackground b) : 
                base(b) {
            this.InitializeComponent();
            this.SetText();
            // The 220 px offset, scaled for DPI, places every page to the right of the tree, which
            // spans x=12 to x=214.
            int left = 220;
            left = GeneralTool.ConvertUsingDPIX(left);
            this._general = new GeneralPanel(this);
            this._general.Location = new System.Drawing.Point(left, 0);
            // Without a property GUI, only the general block is read straight from the
            // background's parameter string and applied through backgroundChange. No emitter pages
            // are built.
            if (!this.HasPropertyGUI()) {
                GalleNia.DataHandling.ParameterParser pp = new GalleNia.DataHandling.ParameterParser(this._bg.Parameters);
                this._general.LoadParameters(pp);
                this._general.backgroundChange();
                return;
            }
            // All nine pages of an emitter share one location and start hidden, so visibility
            // alone decides which page is shown.
            for (int i = 0; (i < 5); i++) {
                this._emitters.Add(new BG_ParticleExPanels.EmitterPanel(this, i));
                this._emitters[i].Location = new System.Drawing.Point(left, 0);
                this._emitters[i].Visible = false;
                this.Add(_emitters[i]);
                this._colors.Add(new BG_ParticleExPanels.ColorAlphaPanel(this, i));
                this._colors[i].Location = new System.Drawing.Point(left, 0);
                this._colors[i].Visible = false;
                this.Add(_colors[i]);
                this._images.Add(new BG_ParticleExPanels.ImagePanel(this, i));
                this._images[i].Location = new System.Drawing.Point(left, 0);
                this._images[i].Visible = false;
                this.Add(_images[i]);
                this._others.Add(new BG_ParticleExPanels.OtherPanel(this, i));
                this._others[i].Location = new System.Drawing.Point(left, 0);
                this._others[i].Visible = false;
                this.Add(_others[i]);
                this._physics.Add(new BG_ParticleExPanels.PhysicsPanel(this, i));
                this._physics[i].Location = new System.Drawing.Point(left, 0);
                this._physics[i].Visible = false;
                this.Add(_physics[i]);
                this._rotations.Add(new BG_ParticleExPanels.RotationPanel(this, i));
                this._rotations[i].Location = new System.Drawing.Point(left, 0);
                this._rotations[i].Visible = false;
                this.Add(_rotations[i]);
                this._sizes.Add(new BG_ParticleExPanels.SizePanel(this, i));
                this._sizes[i].Location = new System.Drawing.Point(left, 0);
                this._sizes[i].Visible = false;
                this.Add(_sizes[i]);
                this._speeds.Add(new BG_ParticleExPanels.SpeedPanel(this, i));
                this._speeds[i].Location = new System.Drawing.Point(left, 0);
                this._speeds[i].Visible = false;
                this.Add(_speeds[i]);
                this._startPos.Add(new BG_ParticleExPanels.StartPosPanel(this, i));
                this._startPos[i].Location = new System.Drawing.Point(left, 0);
                this._startPos[i].Visible = false;
                this.Add(_startPos[i]);
            }
            this.Size = new System.Drawing.Size(1000, 1000);
            // The general page is added last. UpdatePanelDisplay needs all pages to exist and
            // shows the general page, because SetText selected the root. RefreshTree then adds
            // child nodes only for emitters whose flag is set.
            this.Add(_general);
            this.BaseBackgroundInit();
            this.UpdatePanelDisplay();
            this.RefreshTree();
        }
        
        protected override void initValues() {
        }
        
        /// <summary>
        /// Reads in the same order that setValues writes. The five flags come before any emitter
        /// block, so the second loop sees every flag already set.
        /// </summary>
        protected override void getValues(GalleNia.DataHandling.ParameterParser p) {
            this._general.LoadParameters(p);
            for (int i = 0; (i < 5); i++) {
                this._emEnabled[i] = (p.GetBool());
                // The flag is also pushed into the emitter page, so that page's control matches
                // the tree.
                this._emitters[i].EmitterEnabled = this._emEnabled[i];
            }
            for (int i = 0; (i < 5); i++) {
                this._images[i].LoadParameters(p);
                this._colors[i].LoadParameters(p);
                this._speeds[i].LoadParameters(p);
                this._sizes[i].LoadParameters(p);
                this._rotations[i].LoadParameters(p);
                this._startPos[i].LoadParameters(p);
                this._physics[i].LoadParameters(p);
                this._others[i].LoadParameters(p);
                // These two ints are read and discarded so the cursor stays aligned with the two
                // ints that setValues writes in this slot.
                p.GetInt();
                p.GetInt();
                this._emitters[i].LoadParameters(p);
            }
        }
        
        protected override void setValues(GalleNia.DataHandling.ParameterParser p) {
            this._general.SaveParameters(p);
            for (int i = 0; (i < 5); i++) {
                p.SetBool(this._emEnabled[i]);
            }
            for (int i = 0; (i < 5); i++) {
                this._images[i].SaveParameters(p);
                this._colors[i].SaveParameters(p);
                this._speeds[i].SaveParameters(p);
                this._sizes[i].SaveParameters(p);
                this._rotations[i].SaveParameters(p);
                this._startPos[i].SaveParameters(p);
                this._physics[i].SaveParameters(p);
                this._others[i].SaveParameters(p);
                // These fixed values fill the two slots that getValues reads and drops.
                p.SetInt(0);
                p.SetInt(0x2255100);
                this._emitters[i].SaveParameters(p);
            }
        }
        
        protected override void updateGUI() {
            this.RefreshTree();
        }
        
        /// <summary>
        /// Static, so it needs no editor. It skips three ints, reads a flag int and a path, then
        /// does the same a second time. It then rebuilds the media list. A path is added only when
        /// its flag equals 1: flags 1 and 0 leave only tex0 in the list.
        /// </summary>
        public static void SetMediaList(SEBackground b) {
            GalleNia.DataHandling.ParameterParser p = new GalleNia.DataHandling.ParameterParser(b.Parameters);
            p.GetInt();
            p.GetInt();
            p.GetInt();
            bool useTexFile0 = ((p.GetInt() == 1));
            string tex0 = p.GetPath();
            p.GetInt();
            p.GetInt();
            p.GetInt();
            bool useTexFile1 = ((p.GetInt() == 1));
            string tex1 = p.GetPath();
            b.ClearMediaList();
            if (useTexFile0) {
                b.AddToMediaList(tex0);
            }
            if (useTexFile1) {
                b.AddToMediaList(tex1);
            }
        }
        
        /// <summary>
        /// Builds the root node and the five emitter nodes. Their child page nodes are added later
        /// by RefreshTree.
        /// </summary>
        private void SetText() {
            _root = new TreeNode(Resources.ParticleEx_Tree_Background);
            _emtn.Add(new TreeNode(Resources.ParticleEx_Tree_Emitter1));
            _emtn.Add(new TreeNode(Resources.ParticleEx_Tree_Emitter2));
            _emtn.Add(new TreeNode(Resources.ParticleEx_Tree_Emitter3));
            _emtn.Add(new TreeNode(Resources.ParticleEx_Tree_Emitter4));
            _emtn.Add(new TreeNode(Resources.ParticleEx_Tree_Emitter5));
            for (int i = 0; i < 5; i++) {
                _root.Nodes.Add(_emtn[i]);
            }
            _treeView.Nodes.Add(_root);
            _root.Expand();
            _emtn[0].Expand();
            // Selecting the root makes the general page the first one shown once
            // UpdatePanelDisplay runs.
            _treeView.SelectedNode = _root;
        }
        
        /// <summary>
        /// Lets the page panels trigger the inherited ValuesToParameter. Pages hold this object as
        /// their parent.
        /// </summary>
        public void CallValuesToParameter() {
            ValuesToParameter();
        }
        
        /// <summary>
        /// Hides every page and then shows at most one. The root shows the general page, and an
        /// emitter node shows that emitter's page. A child of emitter i shows the page whose
        /// resource title equals the node text. For example, selecting Color under the third
        /// emitter shows _colors[2].
        /// </summary>
        private void UpdatePanelDisplay() {
            _general.Visible = (false);
            for (int i = 0; i < 5; i++) {
                _emitters[i].Visible = (false);
                _colors[i].Visible = (false);
                _images[i].Visible = (false);
                _others[i].Visible = (false);
                _physics[i].Visible = (false);
                _rotations[i].Visible = (false);
                _sizes[i].Visible = (false);
                _speeds[i].Visible = (false);
                _startPos[i].Visible = (false);
            }
            if (_treeView.SelectedNode == _root) {
                _general.Visible = (true);
            } else {
                for (int i = 0; i < 5; i++) {
                    if (_treeView.SelectedNode == _emtn[i]) {
                        _emitters[i].Visible = (true);
                    } else if (_treeView.SelectedNode.Parent == _emtn[i]) {
                        // Pages are matched by display text, so these strings must equal the ones
                        // populateEmNode uses for the child nodes.
                        if (_treeView.SelectedNode.Text == Resources.ParticleEx_Tree_Color) {
                            _colors[i].Visible = (true);
                        } else if (_treeView.SelectedNode.Text == Resources.ParticleEx_Tree_Image) {
                            _images[i].Visible = (true);
                        } else if (_treeView.SelectedNode.Text == Resources.ParticleEx_Tree_Others) {
                            _others[i].Visible = (true);
                        } else if (_treeView.SelectedNode.Text == Resources.ParticleEx_Tree_Physics) {
                            _physics[i].Visible = (true);
                        } else if (_treeView.SelectedNode.Text == Resources.ParticleEx_Tree_Rotation) {
                            _rotations[i].Visible = (true);
                        } else if (_treeView.SelectedNode.Text == Resources.ParticleEx_Tree_Size) {
                            _sizes[i].Visible = (true);
                        } else if (_treeView.SelectedNode.Text == Resources.ParticleEx_Tree_Speed) {
                            _speeds[i].Visible = (true);
                        } else if (_treeView.SelectedNode.Text == Resources.ParticleEx_Tree_StartPos) {
                            _startPos[i].Visible = (true);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets only the display order of the child nodes. Which page shows is decided by node
        /// text, not by position.
        /// </summary>
        private void populateEmNode(TreeNode em) {
            em.Nodes.Add(new TreeNode(Resources.ParticleEx_Tree_Image));
            em.Nodes.Add(new TreeNode(Resources.ParticleEx_Tree_Color));
            em.Nodes.Add(new TreeNode(Resources.ParticleEx_Tree_Size));
            em.Nodes.Add(new TreeNode(Resources.ParticleEx_Tree_Speed));
            em.Nodes.Add(new TreeNode(Resources.ParticleEx_Tree_StartPos));
            em.Nodes.Add(new TreeNode(Resources.ParticleEx_Tree_Rotation));
            em.Nodes.Add(new TreeNode(Resources.ParticleEx_Tree_Physics));
            em.Nodes.Add(new TreeNode(Resources.ParticleEx_Tree_Others));
        }
        
        public void SetBackground(System.Drawing.Color c, string im, int w, int h, int m, string fgim, int fgw, int fgh, int fgm) {
            MainForm.Instance().setBackColor(c, im, w, h, m, fgim, fgw, fgh, fgm);
        }
        
        /// <summary>
        /// RefreshTree clears and rebuilds the child nodes, so the expand has to come after it. The
        /// parameters are then stored so the new flag is saved.
        /// </summary>
        public void UpdateTree(bool enabled, int index) {
            _emEnabled[index] = enabled;
            RefreshTree();
            _emtn[index].Expand();
            CallValuesToParameter();
        }
        
        /// <summary>
        /// Every emitter's children are cleared first. A disabled emitter keeps only its own node,
        /// so its other eight pages cannot be selected from the tree.
        /// </summary>
        private void RefreshTree() {
            for (int i = 0; i < 5; i++) {
                _emtn[i].Nodes.Clear();
                if (_emEnabled[i]) {
                    populateEmNode(_emtn[i]);
                }
            }
        }
        
        private void _treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) {
            // Mono raises AfterSelect already when SetText selects the root, before the pages exist.
            if (_emitters.Count < 5) return;
            UpdatePanelDisplay();
        }
        
        private void BG_ParticleEx_Leave(object sender, System.EventArgs e) {
            // Stores the current values whenever this handler runs.
            CallValuesToParameter();
        }
        
        /// <summary>
        /// HideSelection set to false keeps the chosen node highlighted while focus is on a page.
        /// The constructor's property-GUI branch replaces the 571x252 size with 1000x1000.
        /// </summary>
        private void InitializeComponent() {
            this._treeView = new System.Windows.Forms.TreeView();
            // 
            // _treeView
            // 
            this._treeView.HideSelection = false;
            this._treeView.Location = new System.Drawing.Point(12, 7);
            this._treeView.Name = "_treeView";
            this._treeView.Size = new System.Drawing.Size(202, 226);
            this._treeView.TabIndex = 20;
            this._treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._treeView_AfterSelect);
            this.InnerControl.Controls.Add(this._treeView);
            this.Size = new System.Drawing.Size(571, 252);
        }
    }
}
