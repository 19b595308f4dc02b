/*
 * Builds the docked editing panel for a video wall in a Vegas project. The left side holds a
 * toolbar above a fill-docked focus button, and the right side holds tab pages for properties,
 * layout, presets, settings and about. Most control handlers forward directly to the VideoWall
 * object created in the constructor, which receives this form and the shared Settings instance.
 * ApplySettings copies Settings into the controls and the wall, and SaveSettings copies the
 * control state back. Choosing a preset configures a reused set of parameter controls, which the
 * Build button reads and packs for VideoWall.BuildPreset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using System.Diagnostics;

namespace VegasTools {
	public class VideoWallForm : Form
	{
        private IContainer components;
        /// <summary>
        /// The left panel holds the toolbar and focus button, and the right panel holds the tab
        /// control; the splitter starts 555 pixels into the 773-pixel width.
        /// </summary>
        internal System.Windows.Forms.SplitContainer mainPanel;
        internal System.Windows.Forms.TabControl tabControl1;
        internal System.Windows.Forms.TabPage tpVwChannels;
        internal System.Windows.Forms.TabPage tpVwPresets;
        internal System.Windows.Forms.PropertyGrid pgVwChannelProperties;
        internal System.Windows.Forms.ToolStrip tsVwMain;
        private System.Windows.Forms.Panel pnlHideToolstripBorder;
        private System.Windows.Forms.ToolStripButton btnVwAddChannel;
        private System.Windows.Forms.ToolStripButton btnVwRemoveChannel;
        private System.Windows.Forms.ToolStripButton btnVwApply;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnVwShowGrid;
        internal System.Windows.Forms.NumericUpDown nudVwHGridInterval;
        private DPanel pnlSplitterBorderLeft;
        private DPanel pnlSplitterBorderRight;
        private System.Windows.Forms.NumericUpDown nudVwVGridInterval;
        private System.Windows.Forms.TabPage tpVwSettings;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabPage tpVwAbout;
        private System.Windows.Forms.Label label7;
        internal System.Windows.Forms.Panel pnlNewChannelColor;
        /// <summary>
        /// Public and not filled anywhere in this class; on the Properties tab it sits above the
        /// property grid.
        /// </summary>
        public System.Windows.Forms.ComboBox cbbChannels;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        internal System.Windows.Forms.ToolStripButton btnLiveUpdate;
        internal System.Windows.Forms.CheckBox cbClearUnusedEvents;
        internal System.Windows.Forms.CheckBox cbChannelPerEvent;
        private System.Windows.Forms.GroupBox gbxVwPresetSettings;
        private System.Windows.Forms.Label lblVwPresets2;
        private System.Windows.Forms.Label lblVwPresets1;
        private System.Windows.Forms.NumericUpDown nudVwPresets2;
        private System.Windows.Forms.NumericUpDown nudVwPresets1;
        private System.Windows.Forms.CheckBox cbVwPresets1;
        private System.Windows.Forms.Button btnVwBuildPreset;
        internal System.Windows.Forms.CheckBox cbVwConfirmBuildingPreset;
        private System.Windows.Forms.ComboBox cbbVwPresets1;
        private System.Windows.Forms.TabPage tpVwAppearance;
        private System.Windows.Forms.GroupBox gpxBorder;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label4;
        internal System.Windows.Forms.ComboBox cbbVwBorderType;
        internal System.Windows.Forms.Panel pnlVwBorderColor;
        internal System.Windows.Forms.NumericUpDown nudVwBorderSize;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbVwLockArNewChannel;
        private System.Windows.Forms.Label label9;
        internal System.Windows.Forms.NumericUpDown nudVwVerPx;
        private System.Windows.Forms.Label label8;
        internal System.Windows.Forms.NumericUpDown nudVwHorPx;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        internal System.Windows.Forms.Panel pnlVwPresetBorderColor;
        private System.Windows.Forms.Label label15;
        internal System.Windows.Forms.NumericUpDown nudVwPresetBorderSize;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        internal System.Windows.Forms.ComboBox cbbVwPresetBorderType;
        private System.Windows.Forms.ComboBox cbbPresetList;
        private System.Windows.Forms.NumericUpDown nudVwPresetBorderAlpha;
        private System.Windows.Forms.NumericUpDown nudVwPresetBorderBevelAngle;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel pnlDivider2;
        private System.Windows.Forms.Panel pnlVwPresetDescription;
        private System.Windows.Forms.Label lblVwPresetDescription;
        private System.Windows.Forms.Label label19;
        internal System.Windows.Forms.Panel pnlVideoWallBackColor;
        private System.Windows.Forms.Label label18;
        internal System.Windows.Forms.Panel pnlGridLinesColor;
        private System.Windows.Forms.Button btnVwLoadPreviousSettings;
        private System.Windows.Forms.Button btnVwLoadDefaultSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnVwSaveVideoWall;
        private System.Windows.Forms.ToolStripButton btnVwLoadVideoWall;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        internal System.Windows.Forms.NumericUpDown nudVwLocationTop;
        internal System.Windows.Forms.NumericUpDown nudVwLocationLeft;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        internal System.Windows.Forms.ToolStripButton btnLockAspectRatio;
        private System.Windows.Forms.ToolStripButton btnVwClearVideoWall;
        internal System.Windows.Forms.NumericUpDown nudVwBorderAlpha;
        internal System.Windows.Forms.NumericUpDown nudVwBorderBevelAngle;
        private System.Windows.Forms.LinkLabel lblUrl;
        private System.Windows.Forms.Label lblRegistrationInfo;
        private System.Windows.Forms.Label lblVersionInfo;
        private System.Windows.Forms.PictureBox pbxLogo;
        private System.Windows.Forms.Label lblVwPresets1_postfix;
        internal System.Windows.Forms.ToolStripButton btnVwSnapToGrid;
        public System.Windows.Forms.CheckBox cbVwShowChannelInfo;
        /// <summary>
        /// Flat, borderless button in control colours that fills the left panel below the toolbar;
        /// the constructor's PreviewKeyDown handler makes arrow keys input keys for it.
        /// </summary>
        public System.Windows.Forms.Button btnFocusStealer;

        /// <summary>
        /// Host application object, read for the project's video width and height and for the
        /// ProjectOpened event.
        /// </summary>
        Vegas _vegas;
		/// <summary>
		/// Receives nearly every toolbar, grid, colour and preset action from this form.
		/// </summary>
		VideoWall _videowall;
		/// <summary>
		/// The same Settings instance the caller passed by ref and that VideoWall also receives by
		/// ref, so both sides read and write one object.
		/// </summary>
		Settings _settings;
		string _currentPreset;	// Selected preset from the combo

		/// <summary>
		/// The call order matters: _settings must be assigned before PopulatePresetList, whose
		/// selection handler reads preset values from it, and _videowall must exist before
		/// ApplySettings, which calls into the wall.
		/// </summary>
		public VideoWallForm( Vegas vegas, ref Settings settings ) {
			_settings = settings;
			_vegas = vegas;
			InitializeComponent();
			// Arrow keys are input keys for the focus button, so they reach the dock's key preview
			// instead of moving the focus.
			btnFocusStealer.PreviewKeyDown += delegate( object sender, PreviewKeyDownEventArgs e ) { e.IsInputKey |= e.KeyCode >= Keys.Left && e.KeyCode <= Keys.Down; };

			// Each newly opened project resizes the wall and resets the new-channel size to half
			// the project frame; Dispose removes this handler.
			_vegas.ProjectOpened += new EventHandler( _vegas_ProjectOpened );
            _videowall = new VideoWall( _vegas, this, ref _settings );
            _videowall.ResizeVideoWall();

            SetAboutInfo();
            // Selecting index 0 inside PopulatePresetList raises
            // cbbPresetList_SelectedIndexChanged, so the first preset's parameters are shown
            // before the form appears.
            PopulatePresetList();
            ApplySettings();

            Registration.CheckFunc();
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks from the host event before disposal; a new delegate over the same instance
            // method compares equal, so it removes the earlier subscription.
            _vegas.ProjectOpened -= new EventHandler( _vegas_ProjectOpened );
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires all event handlers. Ranges and defaults set
        /// here, such as the 2 to 32 preset counts and the 0 to 255 alpha range, are partly
        /// overridden later by ApplySettings and by preset selection. A renamed handler must also
        /// be renamed in its wiring here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoWallForm));
            this.mainPanel = new System.Windows.Forms.SplitContainer();
            this.btnFocusStealer = new System.Windows.Forms.Button();
            this.pnlHideToolstripBorder = new System.Windows.Forms.Panel();
            this.tsVwMain = new System.Windows.Forms.ToolStrip();
            this.btnVwAddChannel = new System.Windows.Forms.ToolStripButton();
            this.btnVwRemoveChannel = new System.Windows.Forms.ToolStripButton();
            this.btnVwClearVideoWall = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnVwApply = new System.Windows.Forms.ToolStripButton();
            this.btnLiveUpdate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnLockAspectRatio = new System.Windows.Forms.ToolStripButton();
            this.btnVwShowGrid = new System.Windows.Forms.ToolStripButton();
            this.btnVwSnapToGrid = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnVwSaveVideoWall = new System.Windows.Forms.ToolStripButton();
            this.btnVwLoadVideoWall = new System.Windows.Forms.ToolStripButton();
            this.pnlSplitterBorderLeft = new VegasTools.DPanel();
            this.pnlSplitterBorderRight = new VegasTools.DPanel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpVwChannels = new System.Windows.Forms.TabPage();
            this.pgVwChannelProperties = new System.Windows.Forms.PropertyGrid();
            this.cbbChannels = new System.Windows.Forms.ComboBox();
            this.tpVwAppearance = new System.Windows.Forms.TabPage();
            this.gpxBorder = new System.Windows.Forms.GroupBox();
            this.nudVwBorderAlpha = new System.Windows.Forms.NumericUpDown();
            this.nudVwBorderBevelAngle = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.pnlVwBorderColor = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.nudVwBorderSize = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbbVwBorderType = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.nudVwLocationTop = new System.Windows.Forms.NumericUpDown();
            this.nudVwLocationLeft = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.cbVwLockArNewChannel = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.nudVwVerPx = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.nudVwHorPx = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tpVwPresets = new System.Windows.Forms.TabPage();
            this.pnlVwPresetDescription = new System.Windows.Forms.Panel();
            this.lblVwPresetDescription = new System.Windows.Forms.Label();
            this.pnlDivider2 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.nudVwPresetBorderAlpha = new System.Windows.Forms.NumericUpDown();
            this.nudVwPresetBorderBevelAngle = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.pnlVwPresetBorderColor = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.nudVwPresetBorderSize = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.cbbVwPresetBorderType = new System.Windows.Forms.ComboBox();
            this.gbxVwPresetSettings = new System.Windows.Forms.GroupBox();
            this.lblVwPresets1_postfix = new System.Windows.Forms.Label();
            this.cbbVwPresets1 = new System.Windows.Forms.ComboBox();
            this.btnVwBuildPreset = new System.Windows.Forms.Button();
            this.cbVwPresets1 = new System.Windows.Forms.CheckBox();
            this.lblVwPresets2 = new System.Windows.Forms.Label();
            this.lblVwPresets1 = new System.Windows.Forms.Label();
            this.nudVwPresets2 = new System.Windows.Forms.NumericUpDown();
            this.nudVwPresets1 = new System.Windows.Forms.NumericUpDown();
            this.cbbPresetList = new System.Windows.Forms.ComboBox();
            this.tpVwSettings = new System.Windows.Forms.TabPage();
            this.cbVwShowChannelInfo = new System.Windows.Forms.CheckBox();
            this.btnVwLoadPreviousSettings = new System.Windows.Forms.Button();
            this.btnVwLoadDefaultSettings = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.pnlVideoWallBackColor = new System.Windows.Forms.Panel();
            this.cbVwConfirmBuildingPreset = new System.Windows.Forms.CheckBox();
            this.cbChannelPerEvent = new System.Windows.Forms.CheckBox();
            this.cbClearUnusedEvents = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pnlNewChannelColor = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.pnlGridLinesColor = new System.Windows.Forms.Panel();
            this.nudVwVGridInterval = new System.Windows.Forms.NumericUpDown();
            this.nudVwHGridInterval = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tpVwAbout = new System.Windows.Forms.TabPage();
            this.lblUrl = new System.Windows.Forms.LinkLabel();
            this.lblRegistrationInfo = new System.Windows.Forms.Label();
            this.lblVersionInfo = new System.Windows.Forms.Label();
            this.pbxLogo = new System.Windows.Forms.PictureBox();
            this.mainPanel.Panel1.SuspendLayout();
            this.mainPanel.Panel2.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.tsVwMain.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpVwChannels.SuspendLayout();
            this.tpVwAppearance.SuspendLayout();
            this.gpxBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwBorderAlpha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwBorderBevelAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwBorderSize)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwLocationTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwLocationLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwVerPx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwHorPx)).BeginInit();
            this.tpVwPresets.SuspendLayout();
            this.pnlVwPresetDescription.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwPresetBorderAlpha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwPresetBorderBevelAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwPresetBorderSize)).BeginInit();
            this.gbxVwPresetSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwPresets2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwPresets1)).BeginInit();
            this.tpVwSettings.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwVGridInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwHGridInterval)).BeginInit();
            this.tpVwAbout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            // 
            // mainPanel.Panel1
            // 
            this.mainPanel.Panel1.Controls.Add(this.btnFocusStealer);
            this.mainPanel.Panel1.Controls.Add(this.pnlHideToolstripBorder);
            this.mainPanel.Panel1.Controls.Add(this.tsVwMain);
            this.mainPanel.Panel1.Controls.Add(this.pnlSplitterBorderLeft);
            this.mainPanel.Panel1.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            // 
            // mainPanel.Panel2
            // 
            this.mainPanel.Panel2.Controls.Add(this.pnlSplitterBorderRight);
            this.mainPanel.Panel2.Controls.Add(this.tabControl1);
            this.mainPanel.Size = new System.Drawing.Size(773, 387);
            this.mainPanel.SplitterDistance = 555;
            this.mainPanel.TabIndex = 0;
            // 
            // btnFocusStealer
            // 
            this.btnFocusStealer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFocusStealer.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnFocusStealer.FlatAppearance.BorderSize = 0;
            this.btnFocusStealer.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnFocusStealer.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnFocusStealer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFocusStealer.Location = new System.Drawing.Point(5, 32);
            this.btnFocusStealer.Name = "btnFocusStealer";
            this.btnFocusStealer.Size = new System.Drawing.Size(549, 355);
            this.btnFocusStealer.TabIndex = 3;
            this.btnFocusStealer.UseVisualStyleBackColor = false;
            // 
            // pnlHideToolstripBorder
            // 
            this.pnlHideToolstripBorder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlHideToolstripBorder.Location = new System.Drawing.Point(0, 29);
            this.pnlHideToolstripBorder.Name = "pnlHideToolstripBorder";
            this.pnlHideToolstripBorder.Size = new System.Drawing.Size(554, 3);
            this.pnlHideToolstripBorder.TabIndex = 1;
            // 
            // tsVwMain
            // 
            this.tsVwMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsVwMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnVwAddChannel,
            this.btnVwRemoveChannel,
            this.btnVwClearVideoWall,
            this.toolStripSeparator1,
            this.btnVwApply,
            this.btnLiveUpdate,
            this.toolStripSeparator2,
            this.btnLockAspectRatio,
            this.btnVwShowGrid,
            this.btnVwSnapToGrid,
            this.toolStripSeparator3,
            this.btnVwSaveVideoWall,
            this.btnVwLoadVideoWall});
            this.tsVwMain.Location = new System.Drawing.Point(5, 0);
            this.tsVwMain.Name = "tsVwMain";
            this.tsVwMain.Padding = new System.Windows.Forms.Padding(3, 4, 1, 5);
            this.tsVwMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsVwMain.Size = new System.Drawing.Size(549, 32);
            this.tsVwMain.TabIndex = 0;
            // 
            // btnVwAddChannel
            // 
            this.btnVwAddChannel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnVwAddChannel.Image = global::VegasTools.Properties.Resources.AddChannel;
            this.btnVwAddChannel.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnVwAddChannel.Name = "btnVwAddChannel";
            this.btnVwAddChannel.Size = new System.Drawing.Size(23, 20);
            this.btnVwAddChannel.Text = "Add Channel";
            this.btnVwAddChannel.Click += new System.EventHandler(this.btnVwAddChannel_Click);
            // 
            // btnVwRemoveChannel
            // 
            this.btnVwRemoveChannel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnVwRemoveChannel.Image = global::VegasTools.Properties.Resources.RemoveChannel;
            this.btnVwRemoveChannel.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnVwRemoveChannel.Name = "btnVwRemoveChannel";
            this.btnVwRemoveChannel.Size = new System.Drawing.Size(23, 20);
            this.btnVwRemoveChannel.Text = "Remove Channel";
            this.btnVwRemoveChannel.Click += new System.EventHandler(this.btnVwRemovePanel_Click);
            // 
            // btnVwClearVideoWall
            // 
            this.btnVwClearVideoWall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnVwClearVideoWall.Image = global::VegasTools.Properties.Resources.ClearVideoWall;
            this.btnVwClearVideoWall.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnVwClearVideoWall.Name = "btnVwClearVideoWall";
            this.btnVwClearVideoWall.Size = new System.Drawing.Size(23, 20);
            this.btnVwClearVideoWall.Text = "toolStripButton1";
            this.btnVwClearVideoWall.ToolTipText = "Clear Video Wall";
            this.btnVwClearVideoWall.Click += new System.EventHandler(this.btnVwClearVideoWall_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // btnVwApply
            // 
            this.btnVwApply.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnVwApply.Image = global::VegasTools.Properties.Resources.ApplyVideoWall;
            this.btnVwApply.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnVwApply.Name = "btnVwApply";
            this.btnVwApply.Size = new System.Drawing.Size(23, 20);
            this.btnVwApply.Text = "Apply";
            this.btnVwApply.ToolTipText = "Apply Video Wall";
            this.btnVwApply.Click += new System.EventHandler(this.btnVwApply_Click);
            // 
            // btnLiveUpdate
            // 
            this.btnLiveUpdate.CheckOnClick = true;
            this.btnLiveUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLiveUpdate.Image = ((System.Drawing.Image)(resources.GetObject("btnLiveUpdate.Image")));
            this.btnLiveUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLiveUpdate.Name = "btnLiveUpdate";
            this.btnLiveUpdate.Size = new System.Drawing.Size(23, 20);
            this.btnLiveUpdate.Text = "toolStripButton4";
            this.btnLiveUpdate.ToolTipText = "Live update of changes On/Off";
            this.btnLiveUpdate.Click += new System.EventHandler(this.btnLiveUpdate_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // btnLockAspectRatio
            // 
            this.btnLockAspectRatio.CheckOnClick = true;
            this.btnLockAspectRatio.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLockAspectRatio.Image = VegasTools.Properties.Resources.KeepAspectRatio;
            this.btnLockAspectRatio.ImageTransparentColor = System.Drawing.Color.Black;
            this.btnLockAspectRatio.Name = "btnLockAspectRatio";
            this.btnLockAspectRatio.Size = new System.Drawing.Size(23, 20);
            this.btnLockAspectRatio.Text = "toolStripButton1";
            this.btnLockAspectRatio.ToolTipText = "Maintain aspect ratio";
            this.btnLockAspectRatio.Click += new System.EventHandler(this.btnLockAspectRatio_Click);
            // 
            // btnVwShowGrid
            // 
            this.btnVwShowGrid.CheckOnClick = true;
            this.btnVwShowGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnVwShowGrid.Image = global::VegasTools.Properties.Resources.ShowGridlines;
            this.btnVwShowGrid.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnVwShowGrid.Name = "btnVwShowGrid";
            this.btnVwShowGrid.Size = new System.Drawing.Size(23, 20);
            this.btnVwShowGrid.Text = "Show Grid On/Off";
            this.btnVwShowGrid.Click += new System.EventHandler(this.btnVwShowGrid_Click);
            // 
            // btnVwSnapToGrid
            // 
            this.btnVwSnapToGrid.CheckOnClick = true;
            this.btnVwSnapToGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnVwSnapToGrid.Image = global::VegasTools.Properties.Resources.SnapToGrid;
            this.btnVwSnapToGrid.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnVwSnapToGrid.Name = "btnVwSnapToGrid";
            this.btnVwSnapToGrid.Size = new System.Drawing.Size(23, 20);
            this.btnVwSnapToGrid.Text = "Snap to Grid On/Off";
            this.btnVwSnapToGrid.Click += new System.EventHandler(this.btnVwSnapToGrid_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
            // 
            // btnVwSaveVideoWall
            // 
            this.btnVwSaveVideoWall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnVwSaveVideoWall.Image = VegasTools.Properties.Resources.SaveVideoWall;
            this.btnVwSaveVideoWall.ImageTransparentColor = System.Drawing.Color.Black;
            this.btnVwSaveVideoWall.Name = "btnVwSaveVideoWall";
            this.btnVwSaveVideoWall.Size = new System.Drawing.Size(23, 20);
            this.btnVwSaveVideoWall.Text = "toolStripButton1";
            this.btnVwSaveVideoWall.ToolTipText = "Save the Video Wall";
            this.btnVwSaveVideoWall.Click += new System.EventHandler(this.btnVwSaveVideoWall_Click);
            // 
            // btnVwLoadVideoWall
            // 
            this.btnVwLoadVideoWall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnVwLoadVideoWall.Image = VegasTools.Properties.Resources.LoadVideoWall;
            this.btnVwLoadVideoWall.ImageTransparentColor = System.Drawing.Color.Black;
            this.btnVwLoadVideoWall.Name = "btnVwLoadVideoWall";
            this.btnVwLoadVideoWall.Size = new System.Drawing.Size(23, 20);
            this.btnVwLoadVideoWall.Text = "toolStripButton1";
            this.btnVwLoadVideoWall.ToolTipText = "Load a previously saved Video Wall";
            this.btnVwLoadVideoWall.Click += new System.EventHandler(this.btnVwLoadVideoWall_Click);
            // 
            // pnlSplitterBorderLeft
            // 
            this.pnlSplitterBorderLeft.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.pnlSplitterBorderLeft.BorderWidth = 0;
            this.pnlSplitterBorderLeft.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSplitterBorderLeft.Location = new System.Drawing.Point(554, 0);
            this.pnlSplitterBorderLeft.Name = "pnlSplitterBorderLeft";
            this.pnlSplitterBorderLeft.Size = new System.Drawing.Size(1, 387);
            this.pnlSplitterBorderLeft.TabIndex = 2;
            // 
            // pnlSplitterBorderRight
            // 
            this.pnlSplitterBorderRight.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.pnlSplitterBorderRight.BorderWidth = 0;
            this.pnlSplitterBorderRight.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSplitterBorderRight.Location = new System.Drawing.Point(0, 0);
            this.pnlSplitterBorderRight.Name = "pnlSplitterBorderRight";
            this.pnlSplitterBorderRight.Size = new System.Drawing.Size(1, 387);
            this.pnlSplitterBorderRight.TabIndex = 6;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpVwChannels);
            this.tabControl1.Controls.Add(this.tpVwAppearance);
            this.tabControl1.Controls.Add(this.tpVwPresets);
            this.tabControl1.Controls.Add(this.tpVwSettings);
            this.tabControl1.Controls.Add(this.tpVwAbout);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(214, 387);
            this.tabControl1.TabIndex = 0;
            // 
            // tpVwChannels
            // 
            this.tpVwChannels.Controls.Add(this.pgVwChannelProperties);
            this.tpVwChannels.Controls.Add(this.cbbChannels);
            this.tpVwChannels.Location = new System.Drawing.Point(4, 22);
            this.tpVwChannels.Name = "tpVwChannels";
            this.tpVwChannels.Padding = new System.Windows.Forms.Padding(5);
            this.tpVwChannels.Size = new System.Drawing.Size(206, 361);
            this.tpVwChannels.TabIndex = 0;
            this.tpVwChannels.Text = "Properties";
            this.tpVwChannels.UseVisualStyleBackColor = true;
            // 
            // pgVwChannelProperties
            // 
            this.pgVwChannelProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgVwChannelProperties.Location = new System.Drawing.Point(5, 26);
            this.pgVwChannelProperties.Name = "pgVwChannelProperties";
            this.pgVwChannelProperties.Size = new System.Drawing.Size(196, 330);
            this.pgVwChannelProperties.TabIndex = 2;
            // 
            // cbbChannels
            // 
            this.cbbChannels.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbbChannels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbChannels.FormattingEnabled = true;
            this.cbbChannels.Location = new System.Drawing.Point(5, 5);
            this.cbbChannels.Name = "cbbChannels";
            this.cbbChannels.Size = new System.Drawing.Size(196, 21);
            this.cbbChannels.TabIndex = 1;
            // 
            // tpVwAppearance
            // 
            this.tpVwAppearance.Controls.Add(this.gpxBorder);
            this.tpVwAppearance.Controls.Add(this.groupBox1);
            this.tpVwAppearance.Location = new System.Drawing.Point(4, 22);
            this.tpVwAppearance.Name = "tpVwAppearance";
            this.tpVwAppearance.Padding = new System.Windows.Forms.Padding(5);
            this.tpVwAppearance.Size = new System.Drawing.Size(206, 361);
            this.tpVwAppearance.TabIndex = 4;
            this.tpVwAppearance.Text = "Layout";
            this.tpVwAppearance.UseVisualStyleBackColor = true;
            // 
            // gpxBorder
            // 
            this.gpxBorder.Controls.Add(this.nudVwBorderAlpha);
            this.gpxBorder.Controls.Add(this.nudVwBorderBevelAngle);
            this.gpxBorder.Controls.Add(this.label12);
            this.gpxBorder.Controls.Add(this.label11);
            this.gpxBorder.Controls.Add(this.pnlVwBorderColor);
            this.gpxBorder.Controls.Add(this.label10);
            this.gpxBorder.Controls.Add(this.nudVwBorderSize);
            this.gpxBorder.Controls.Add(this.label4);
            this.gpxBorder.Controls.Add(this.label3);
            this.gpxBorder.Controls.Add(this.cbbVwBorderType);
            this.gpxBorder.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpxBorder.Location = new System.Drawing.Point(5, 162);
            this.gpxBorder.Name = "gpxBorder";
            this.gpxBorder.Size = new System.Drawing.Size(196, 158);
            this.gpxBorder.TabIndex = 0;
            this.gpxBorder.TabStop = false;
            this.gpxBorder.Text = "Border";
            // 
            // nudVwBorderAlpha
            // 
            this.nudVwBorderAlpha.Location = new System.Drawing.Point(87, 124);
            this.nudVwBorderAlpha.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudVwBorderAlpha.Name = "nudVwBorderAlpha";
            this.nudVwBorderAlpha.Size = new System.Drawing.Size(60, 20);
            this.nudVwBorderAlpha.TabIndex = 9;
            this.nudVwBorderAlpha.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // nudVwBorderBevelAngle
            // 
            this.nudVwBorderBevelAngle.Location = new System.Drawing.Point(87, 98);
            this.nudVwBorderBevelAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.nudVwBorderBevelAngle.Name = "nudVwBorderBevelAngle";
            this.nudVwBorderBevelAngle.Size = new System.Drawing.Size(60, 20);
            this.nudVwBorderBevelAngle.TabIndex = 8;
            this.nudVwBorderBevelAngle.Value = new decimal(new int[] {
            325,
            0,
            0,
            0});
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 126);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(78, 13);
            this.label12.TabIndex = 7;
            this.label12.Text = "Alpha channel:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 100);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(66, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "Bevel angle:";
            // 
            // pnlVwBorderColor
            // 
            this.pnlVwBorderColor.BackColor = System.Drawing.Color.Black;
            this.pnlVwBorderColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlVwBorderColor.Location = new System.Drawing.Point(87, 72);
            this.pnlVwBorderColor.Name = "pnlVwBorderColor";
            this.pnlVwBorderColor.Size = new System.Drawing.Size(40, 20);
            this.pnlVwBorderColor.TabIndex = 5;
            this.pnlVwBorderColor.Click += new System.EventHandler(this.pnlVwBorderColor_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 76);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(34, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Color:";
            // 
            // nudVwBorderSize
            // 
            this.nudVwBorderSize.DecimalPlaces = 3;
            this.nudVwBorderSize.Increment = new decimal(new int[] {
            5,
            0,
            0,
            196608});
            this.nudVwBorderSize.Location = new System.Drawing.Point(87, 46);
            this.nudVwBorderSize.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudVwBorderSize.Name = "nudVwBorderSize";
            this.nudVwBorderSize.Size = new System.Drawing.Size(60, 20);
            this.nudVwBorderSize.TabIndex = 3;
            this.nudVwBorderSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Size:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Type:";
            // 
            // cbbVwBorderType
            // 
            this.cbbVwBorderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbVwBorderType.FormattingEnabled = true;
            this.cbbVwBorderType.Items.AddRange(new object[] {
            "None",
            "Blurred",
            "Beveled",
            "Solid"});
            this.cbbVwBorderType.Location = new System.Drawing.Point(87, 19);
            this.cbbVwBorderType.Name = "cbbVwBorderType";
            this.cbbVwBorderType.Size = new System.Drawing.Size(91, 21);
            this.cbbVwBorderType.TabIndex = 0;
            this.cbbVwBorderType.SelectedIndexChanged += new System.EventHandler(this.cbbVwBorderType_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.nudVwLocationTop);
            this.groupBox1.Controls.Add(this.nudVwLocationLeft);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.cbVwLockArNewChannel);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.nudVwVerPx);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.nudVwHorPx);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(196, 157);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Channel Dimensions/Location";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(129, 134);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(19, 13);
            this.label22.TabIndex = 12;
            this.label22.Text = "Px";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(129, 107);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(19, 13);
            this.label23.TabIndex = 11;
            this.label23.Text = "Px";
            // 
            // nudVwLocationTop
            // 
            this.nudVwLocationTop.Location = new System.Drawing.Point(55, 127);
            this.nudVwLocationTop.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudVwLocationTop.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.nudVwLocationTop.Name = "nudVwLocationTop";
            this.nudVwLocationTop.Size = new System.Drawing.Size(67, 20);
            this.nudVwLocationTop.TabIndex = 10;
            // 
            // nudVwLocationLeft
            // 
            this.nudVwLocationLeft.Location = new System.Drawing.Point(55, 100);
            this.nudVwLocationLeft.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudVwLocationLeft.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.nudVwLocationLeft.Name = "nudVwLocationLeft";
            this.nudVwLocationLeft.Size = new System.Drawing.Size(67, 20);
            this.nudVwLocationLeft.TabIndex = 9;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 129);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(29, 13);
            this.label21.TabIndex = 8;
            this.label21.Text = "Top:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 102);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(28, 13);
            this.label20.TabIndex = 7;
            this.label20.Text = "Left:";
            // 
            // cbVwLockArNewChannel
            // 
            this.cbVwLockArNewChannel.Checked = true;
            this.cbVwLockArNewChannel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbVwLockArNewChannel.Location = new System.Drawing.Point(9, 70);
            this.cbVwLockArNewChannel.Name = "cbVwLockArNewChannel";
            this.cbVwLockArNewChannel.Size = new System.Drawing.Size(123, 23);
            this.cbVwLockArNewChannel.TabIndex = 6;
            this.cbVwLockArNewChannel.Text = "Lock aspect ratio";
            this.cbVwLockArNewChannel.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(129, 53);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(19, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Px";
            // 
            // nudVwVerPx
            // 
            this.nudVwVerPx.Location = new System.Drawing.Point(55, 46);
            this.nudVwVerPx.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudVwVerPx.Name = "nudVwVerPx";
            this.nudVwVerPx.Size = new System.Drawing.Size(67, 20);
            this.nudVwVerPx.TabIndex = 4;
            this.nudVwVerPx.ValueChanged += new System.EventHandler(this.NewChannelDimensions_ValueChanged);
            this.nudVwVerPx.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NewChannelDimensions_KeyUp);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(129, 27);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(19, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Px";
            // 
            // nudVwHorPx
            // 
            this.nudVwHorPx.Location = new System.Drawing.Point(55, 20);
            this.nudVwHorPx.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudVwHorPx.Name = "nudVwHorPx";
            this.nudVwHorPx.Size = new System.Drawing.Size(67, 20);
            this.nudVwHorPx.TabIndex = 1;
            this.nudVwHorPx.ValueChanged += new System.EventHandler(this.NewChannelDimensions_ValueChanged);
            this.nudVwHorPx.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NewChannelDimensions_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Height:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Width:";
            // 
            // tpVwPresets
            // 
            this.tpVwPresets.Controls.Add(this.pnlVwPresetDescription);
            this.tpVwPresets.Controls.Add(this.pnlDivider2);
            this.tpVwPresets.Controls.Add(this.groupBox3);
            this.tpVwPresets.Controls.Add(this.gbxVwPresetSettings);
            this.tpVwPresets.Controls.Add(this.cbbPresetList);
            this.tpVwPresets.Location = new System.Drawing.Point(4, 22);
            this.tpVwPresets.Name = "tpVwPresets";
            this.tpVwPresets.Padding = new System.Windows.Forms.Padding(5);
            this.tpVwPresets.Size = new System.Drawing.Size(206, 361);
            this.tpVwPresets.TabIndex = 1;
            this.tpVwPresets.Text = "Presets";
            this.tpVwPresets.UseVisualStyleBackColor = true;
            // 
            // pnlVwPresetDescription
            // 
            this.pnlVwPresetDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlVwPresetDescription.Controls.Add(this.lblVwPresetDescription);
            this.pnlVwPresetDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVwPresetDescription.Location = new System.Drawing.Point(5, 303);
            this.pnlVwPresetDescription.Name = "pnlVwPresetDescription";
            this.pnlVwPresetDescription.Size = new System.Drawing.Size(196, 57);
            this.pnlVwPresetDescription.TabIndex = 14;
            // 
            // lblVwPresetDescription
            // 
            this.lblVwPresetDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVwPresetDescription.Location = new System.Drawing.Point(0, 0);
            this.lblVwPresetDescription.Name = "lblVwPresetDescription";
            this.lblVwPresetDescription.Size = new System.Drawing.Size(192, 53);
            this.lblVwPresetDescription.TabIndex = 0;
            this.lblVwPresetDescription.Text = "Preset Description";
            // 
            // pnlDivider2
            // 
            this.pnlDivider2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDivider2.Location = new System.Drawing.Point(5, 298);
            this.pnlDivider2.Name = "pnlDivider2";
            this.pnlDivider2.Size = new System.Drawing.Size(196, 5);
            this.pnlDivider2.TabIndex = 13;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.nudVwPresetBorderAlpha);
            this.groupBox3.Controls.Add(this.nudVwPresetBorderBevelAngle);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.pnlVwPresetBorderColor);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.nudVwPresetBorderSize);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.cbbVwPresetBorderType);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(5, 146);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(196, 152);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Borders";
            // 
            // nudVwPresetBorderAlpha
            // 
            this.nudVwPresetBorderAlpha.Location = new System.Drawing.Point(87, 124);
            this.nudVwPresetBorderAlpha.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudVwPresetBorderAlpha.Name = "nudVwPresetBorderAlpha";
            this.nudVwPresetBorderAlpha.Size = new System.Drawing.Size(60, 20);
            this.nudVwPresetBorderAlpha.TabIndex = 13;
            this.nudVwPresetBorderAlpha.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // nudVwPresetBorderBevelAngle
            // 
            this.nudVwPresetBorderBevelAngle.Location = new System.Drawing.Point(87, 98);
            this.nudVwPresetBorderBevelAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.nudVwPresetBorderBevelAngle.Name = "nudVwPresetBorderBevelAngle";
            this.nudVwPresetBorderBevelAngle.Size = new System.Drawing.Size(60, 20);
            this.nudVwPresetBorderBevelAngle.TabIndex = 12;
            this.nudVwPresetBorderBevelAngle.Value = new decimal(new int[] {
            325,
            0,
            0,
            0});
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 126);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(78, 13);
            this.label13.TabIndex = 11;
            this.label13.Text = "Alpha channel:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 100);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(66, 13);
            this.label14.TabIndex = 10;
            this.label14.Text = "Bevel angle:";
            // 
            // pnlVwPresetBorderColor
            // 
            this.pnlVwPresetBorderColor.BackColor = System.Drawing.Color.Black;
            this.pnlVwPresetBorderColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlVwPresetBorderColor.Location = new System.Drawing.Point(87, 72);
            this.pnlVwPresetBorderColor.Name = "pnlVwPresetBorderColor";
            this.pnlVwPresetBorderColor.Size = new System.Drawing.Size(40, 20);
            this.pnlVwPresetBorderColor.TabIndex = 5;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 76);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(34, 13);
            this.label15.TabIndex = 4;
            this.label15.Text = "Color:";
            // 
            // nudVwPresetBorderSize
            // 
            this.nudVwPresetBorderSize.DecimalPlaces = 3;
            this.nudVwPresetBorderSize.Increment = new decimal(new int[] {
            5,
            0,
            0,
            196608});
            this.nudVwPresetBorderSize.Location = new System.Drawing.Point(87, 46);
            this.nudVwPresetBorderSize.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudVwPresetBorderSize.Name = "nudVwPresetBorderSize";
            this.nudVwPresetBorderSize.Size = new System.Drawing.Size(60, 20);
            this.nudVwPresetBorderSize.TabIndex = 3;
            this.nudVwPresetBorderSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 48);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(30, 13);
            this.label16.TabIndex = 2;
            this.label16.Text = "Size:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 24);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(34, 13);
            this.label17.TabIndex = 1;
            this.label17.Text = "Type:";
            // 
            // cbbVwPresetBorderType
            // 
            this.cbbVwPresetBorderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbVwPresetBorderType.FormattingEnabled = true;
            this.cbbVwPresetBorderType.Items.AddRange(new object[] {
            "None",
            "Blurred",
            "Beveled",
            "Solid"});
            this.cbbVwPresetBorderType.Location = new System.Drawing.Point(87, 19);
            this.cbbVwPresetBorderType.Name = "cbbVwPresetBorderType";
            this.cbbVwPresetBorderType.Size = new System.Drawing.Size(91, 21);
            this.cbbVwPresetBorderType.TabIndex = 0;
            // 
            // gbxVwPresetSettings
            // 
            this.gbxVwPresetSettings.Controls.Add(this.lblVwPresets1_postfix);
            this.gbxVwPresetSettings.Controls.Add(this.cbbVwPresets1);
            this.gbxVwPresetSettings.Controls.Add(this.btnVwBuildPreset);
            this.gbxVwPresetSettings.Controls.Add(this.cbVwPresets1);
            this.gbxVwPresetSettings.Controls.Add(this.lblVwPresets2);
            this.gbxVwPresetSettings.Controls.Add(this.lblVwPresets1);
            this.gbxVwPresetSettings.Controls.Add(this.nudVwPresets2);
            this.gbxVwPresetSettings.Controls.Add(this.nudVwPresets1);
            this.gbxVwPresetSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxVwPresetSettings.Location = new System.Drawing.Point(5, 26);
            this.gbxVwPresetSettings.Name = "gbxVwPresetSettings";
            this.gbxVwPresetSettings.Size = new System.Drawing.Size(196, 120);
            this.gbxVwPresetSettings.TabIndex = 1;
            this.gbxVwPresetSettings.TabStop = false;
            this.gbxVwPresetSettings.Text = "Settings";
            // 
            // lblVwPresets1_postfix
            // 
            this.lblVwPresets1_postfix.AutoSize = true;
            this.lblVwPresets1_postfix.Location = new System.Drawing.Point(129, 17);
            this.lblVwPresets1_postfix.Name = "lblVwPresets1_postfix";
            this.lblVwPresets1_postfix.Size = new System.Drawing.Size(41, 13);
            this.lblVwPresets1_postfix.TabIndex = 7;
            this.lblVwPresets1_postfix.Text = "label24";
            // 
            // cbbVwPresets1
            // 
            this.cbbVwPresets1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbbVwPresets1.FormattingEnabled = true;
            this.cbbVwPresets1.Items.AddRange(new object[] {
            "Bottom Right",
            "Bottom Left",
            "Top Right",
            "Top Left"});
            this.cbbVwPresets1.Location = new System.Drawing.Point(99, 15);
            this.cbbVwPresets1.Name = "cbbVwPresets1";
            this.cbbVwPresets1.Size = new System.Drawing.Size(91, 21);
            this.cbbVwPresets1.TabIndex = 6;
            // 
            // btnVwBuildPreset
            // 
            this.btnVwBuildPreset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVwBuildPreset.Location = new System.Drawing.Point(126, 91);
            this.btnVwBuildPreset.Name = "btnVwBuildPreset";
            this.btnVwBuildPreset.Size = new System.Drawing.Size(64, 23);
            this.btnVwBuildPreset.TabIndex = 5;
            this.btnVwBuildPreset.Text = "Build";
            this.btnVwBuildPreset.UseVisualStyleBackColor = true;
            this.btnVwBuildPreset.Click += new System.EventHandler(this.btnVwBuildPreset_Click);
            // 
            // cbVwPresets1
            // 
            this.cbVwPresets1.AutoSize = true;
            this.cbVwPresets1.Location = new System.Drawing.Point(9, 63);
            this.cbVwPresets1.Name = "cbVwPresets1";
            this.cbVwPresets1.Size = new System.Drawing.Size(60, 17);
            this.cbVwPresets1.TabIndex = 4;
            this.cbVwPresets1.Text = "Stretch";
            this.cbVwPresets1.UseVisualStyleBackColor = true;
            // 
            // lblVwPresets2
            // 
            this.lblVwPresets2.AutoSize = true;
            this.lblVwPresets2.Location = new System.Drawing.Point(6, 39);
            this.lblVwPresets2.Name = "lblVwPresets2";
            this.lblVwPresets2.Size = new System.Drawing.Size(50, 13);
            this.lblVwPresets2.TabIndex = 2;
            this.lblVwPresets2.Text = "Columns:";
            // 
            // lblVwPresets1
            // 
            this.lblVwPresets1.AutoSize = true;
            this.lblVwPresets1.Location = new System.Drawing.Point(6, 17);
            this.lblVwPresets1.Name = "lblVwPresets1";
            this.lblVwPresets1.Size = new System.Drawing.Size(37, 13);
            this.lblVwPresets1.TabIndex = 0;
            this.lblVwPresets1.Text = "Rows:";
            // 
            // nudVwPresets2
            // 
            this.nudVwPresets2.Location = new System.Drawing.Point(73, 37);
            this.nudVwPresets2.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.nudVwPresets2.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudVwPresets2.Name = "nudVwPresets2";
            this.nudVwPresets2.Size = new System.Drawing.Size(50, 20);
            this.nudVwPresets2.TabIndex = 3;
            this.nudVwPresets2.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // nudVwPresets1
            // 
            this.nudVwPresets1.Location = new System.Drawing.Point(73, 15);
            this.nudVwPresets1.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.nudVwPresets1.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudVwPresets1.Name = "nudVwPresets1";
            this.nudVwPresets1.Size = new System.Drawing.Size(50, 20);
            this.nudVwPresets1.TabIndex = 1;
            this.nudVwPresets1.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // cbbPresetList
            // 
            this.cbbPresetList.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbbPresetList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbbPresetList.DropDownHeight = 400;
            this.cbbPresetList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbPresetList.FormattingEnabled = true;
            this.cbbPresetList.IntegralHeight = false;
            this.cbbPresetList.Location = new System.Drawing.Point(5, 5);
            this.cbbPresetList.Name = "cbbPresetList";
            this.cbbPresetList.Size = new System.Drawing.Size(196, 21);
            this.cbbPresetList.TabIndex = 4;
            this.cbbPresetList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbbPresetList_DrawItem);
            this.cbbPresetList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.cbbPresetList_MeasureItem);
            this.cbbPresetList.SelectedIndexChanged += new System.EventHandler(this.cbbPresetList_SelectedIndexChanged);
            // 
            // tpVwSettings
            // 
            this.tpVwSettings.Controls.Add(this.cbVwShowChannelInfo);
            this.tpVwSettings.Controls.Add(this.btnVwLoadPreviousSettings);
            this.tpVwSettings.Controls.Add(this.btnVwLoadDefaultSettings);
            this.tpVwSettings.Controls.Add(this.label19);
            this.tpVwSettings.Controls.Add(this.pnlVideoWallBackColor);
            this.tpVwSettings.Controls.Add(this.cbVwConfirmBuildingPreset);
            this.tpVwSettings.Controls.Add(this.cbChannelPerEvent);
            this.tpVwSettings.Controls.Add(this.cbClearUnusedEvents);
            this.tpVwSettings.Controls.Add(this.label7);
            this.tpVwSettings.Controls.Add(this.pnlNewChannelColor);
            this.tpVwSettings.Controls.Add(this.groupBox2);
            this.tpVwSettings.Location = new System.Drawing.Point(4, 22);
            this.tpVwSettings.Name = "tpVwSettings";
            this.tpVwSettings.Padding = new System.Windows.Forms.Padding(5);
            this.tpVwSettings.Size = new System.Drawing.Size(206, 361);
            this.tpVwSettings.TabIndex = 2;
            this.tpVwSettings.Text = "Settings";
            this.tpVwSettings.UseVisualStyleBackColor = true;
            // 
            // cbVwShowChannelInfo
            // 
            this.cbVwShowChannelInfo.AutoSize = true;
            this.cbVwShowChannelInfo.Location = new System.Drawing.Point(11, 238);
            this.cbVwShowChannelInfo.Name = "cbVwShowChannelInfo";
            this.cbVwShowChannelInfo.Size = new System.Drawing.Size(116, 17);
            this.cbVwShowChannelInfo.TabIndex = 10;
            this.cbVwShowChannelInfo.Text = "Show Channel Info";
            this.cbVwShowChannelInfo.UseVisualStyleBackColor = true;
            this.cbVwShowChannelInfo.CheckedChanged += new System.EventHandler(this.cbVwShowChannelInfo_CheckedChanged);
            // 
            // btnVwLoadPreviousSettings
            // 
            this.btnVwLoadPreviousSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVwLoadPreviousSettings.Location = new System.Drawing.Point(8, 318);
            this.btnVwLoadPreviousSettings.Name = "btnVwLoadPreviousSettings";
            this.btnVwLoadPreviousSettings.Size = new System.Drawing.Size(190, 23);
            this.btnVwLoadPreviousSettings.TabIndex = 9;
            this.btnVwLoadPreviousSettings.Text = "Load Last Saved Settings";
            this.btnVwLoadPreviousSettings.UseVisualStyleBackColor = true;
            this.btnVwLoadPreviousSettings.Click += new System.EventHandler(this.btnVwLoadPreviousSettings_Click);
            // 
            // btnVwLoadDefaultSettings
            // 
            this.btnVwLoadDefaultSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVwLoadDefaultSettings.Location = new System.Drawing.Point(8, 289);
            this.btnVwLoadDefaultSettings.Name = "btnVwLoadDefaultSettings";
            this.btnVwLoadDefaultSettings.Size = new System.Drawing.Size(190, 23);
            this.btnVwLoadDefaultSettings.TabIndex = 8;
            this.btnVwLoadDefaultSettings.Text = "Load Default Settings";
            this.btnVwLoadDefaultSettings.UseVisualStyleBackColor = true;
            this.btnVwLoadDefaultSettings.Click += new System.EventHandler(this.btnVwLoadDefaultSettings_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(8, 116);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(95, 13);
            this.label19.TabIndex = 6;
            this.label19.Text = "Background Color:";
            // 
            // pnlVideoWallBackColor
            // 
            this.pnlVideoWallBackColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pnlVideoWallBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlVideoWallBackColor.Location = new System.Drawing.Point(116, 111);
            this.pnlVideoWallBackColor.Name = "pnlVideoWallBackColor";
            this.pnlVideoWallBackColor.Size = new System.Drawing.Size(40, 20);
            this.pnlVideoWallBackColor.TabIndex = 7;
            this.pnlVideoWallBackColor.Click += new System.EventHandler(this.pnlVideoWallBackColor_Click);
            // 
            // cbVwConfirmBuildingPreset
            // 
            this.cbVwConfirmBuildingPreset.AutoSize = true;
            this.cbVwConfirmBuildingPreset.Location = new System.Drawing.Point(11, 214);
            this.cbVwConfirmBuildingPreset.Name = "cbVwConfirmBuildingPreset";
            this.cbVwConfirmBuildingPreset.Size = new System.Drawing.Size(183, 17);
            this.cbVwConfirmBuildingPreset.TabIndex = 5;
            this.cbVwConfirmBuildingPreset.Text = "Confirm building preset VideoWall";
            this.cbVwConfirmBuildingPreset.UseVisualStyleBackColor = true;
            // 
            // cbChannelPerEvent
            // 
            this.cbChannelPerEvent.AutoSize = true;
            this.cbChannelPerEvent.Location = new System.Drawing.Point(11, 168);
            this.cbChannelPerEvent.Name = "cbChannelPerEvent";
            this.cbChannelPerEvent.Size = new System.Drawing.Size(171, 17);
            this.cbChannelPerEvent.TabIndex = 3;
            this.cbChannelPerEvent.Text = "Create channel for each Event";
            this.cbChannelPerEvent.UseVisualStyleBackColor = true;
            // 
            // cbClearUnusedEvents
            // 
            this.cbClearUnusedEvents.AutoSize = true;
            this.cbClearUnusedEvents.Location = new System.Drawing.Point(11, 191);
            this.cbClearUnusedEvents.Name = "cbClearUnusedEvents";
            this.cbClearUnusedEvents.Size = new System.Drawing.Size(124, 17);
            this.cbClearUnusedEvents.TabIndex = 4;
            this.cbClearUnusedEvents.Text = "Clear unused Events";
            this.cbClearUnusedEvents.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 142);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(101, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "New Channel Color:";
            // 
            // pnlNewChannelColor
            // 
            this.pnlNewChannelColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(201)))), ((int)(((byte)(211)))));
            this.pnlNewChannelColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlNewChannelColor.Location = new System.Drawing.Point(116, 137);
            this.pnlNewChannelColor.Name = "pnlNewChannelColor";
            this.pnlNewChannelColor.Size = new System.Drawing.Size(40, 20);
            this.pnlNewChannelColor.TabIndex = 2;
            this.pnlNewChannelColor.Click += new System.EventHandler(this.pnlNewChannelColor_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.pnlGridLinesColor);
            this.groupBox2.Controls.Add(this.nudVwVGridInterval);
            this.groupBox2.Controls.Add(this.nudVwHGridInterval);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(8, 9);
            this.groupBox2.MinimumSize = new System.Drawing.Size(163, 66);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(190, 94);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Grid Settings";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 69);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(56, 13);
            this.label18.TabIndex = 4;
            this.label18.Text = "Grid Color:";
            // 
            // pnlGridLinesColor
            // 
            this.pnlGridLinesColor.BackColor = System.Drawing.Color.Black;
            this.pnlGridLinesColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGridLinesColor.Location = new System.Drawing.Point(109, 66);
            this.pnlGridLinesColor.Name = "pnlGridLinesColor";
            this.pnlGridLinesColor.Size = new System.Drawing.Size(40, 20);
            this.pnlGridLinesColor.TabIndex = 5;
            this.pnlGridLinesColor.Click += new System.EventHandler(this.pnlGridLinesColor_Click);
            // 
            // nudVwVGridInterval
            // 
            this.nudVwVGridInterval.Location = new System.Drawing.Point(109, 40);
            this.nudVwVGridInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudVwVGridInterval.Name = "nudVwVGridInterval";
            this.nudVwVGridInterval.Size = new System.Drawing.Size(43, 20);
            this.nudVwVGridInterval.TabIndex = 3;
            this.nudVwVGridInterval.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudVwVGridInterval.ValueChanged += new System.EventHandler(this.nudVwGridSize_ValueChanged);
            // 
            // nudVwHGridInterval
            // 
            this.nudVwHGridInterval.Location = new System.Drawing.Point(109, 14);
            this.nudVwHGridInterval.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudVwHGridInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudVwHGridInterval.Name = "nudVwHGridInterval";
            this.nudVwHGridInterval.Size = new System.Drawing.Size(43, 20);
            this.nudVwHGridInterval.TabIndex = 1;
            this.nudVwHGridInterval.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudVwHGridInterval.ValueChanged += new System.EventHandler(this.nudVwGridSize_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(85, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Vertical spacing:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(97, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Horizontal spacing:";
            // 
            // tpVwAbout
            // 
            this.tpVwAbout.Controls.Add(this.lblUrl);
            this.tpVwAbout.Controls.Add(this.lblRegistrationInfo);
            this.tpVwAbout.Controls.Add(this.lblVersionInfo);
            this.tpVwAbout.Controls.Add(this.pbxLogo);
            this.tpVwAbout.Location = new System.Drawing.Point(4, 22);
            this.tpVwAbout.Name = "tpVwAbout";
            this.tpVwAbout.Padding = new System.Windows.Forms.Padding(5);
            this.tpVwAbout.Size = new System.Drawing.Size(206, 361);
            this.tpVwAbout.TabIndex = 3;
            this.tpVwAbout.Text = "About";
            this.tpVwAbout.UseVisualStyleBackColor = true;
            // 
            // lblUrl
            // 
            this.lblUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUrl.Location = new System.Drawing.Point(3, 184);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(200, 23);
            this.lblUrl.TabIndex = 4;
            this.lblUrl.TabStop = true;
            this.lblUrl.Text = "www.gartero.com";
            this.lblUrl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblUrl_LinkClicked);
            // 
            // lblRegistrationInfo
            // 
            this.lblRegistrationInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRegistrationInfo.Location = new System.Drawing.Point(3, 124);
            this.lblRegistrationInfo.Name = "lblRegistrationInfo";
            this.lblRegistrationInfo.Size = new System.Drawing.Size(200, 21);
            this.lblRegistrationInfo.TabIndex = 3;
            this.lblRegistrationInfo.Text = "registration info";
            this.lblRegistrationInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVersionInfo
            // 
            this.lblVersionInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersionInfo.Location = new System.Drawing.Point(3, 145);
            this.lblVersionInfo.Name = "lblVersionInfo";
            this.lblVersionInfo.Size = new System.Drawing.Size(200, 25);
            this.lblVersionInfo.TabIndex = 2;
            this.lblVersionInfo.Text = "version info";
            this.lblVersionInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbxLogo
            // 
            this.pbxLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxLogo.Image = global::VegasTools.Properties.Resources.logo;
            this.pbxLogo.Location = new System.Drawing.Point(3, 7);
            this.pbxLogo.Name = "pbxLogo";
            this.pbxLogo.Size = new System.Drawing.Size(203, 114);
            this.pbxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbxLogo.TabIndex = 1;
            this.pbxLogo.TabStop = false;
            // 
            // VideoWallForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(773, 387);
            this.Controls.Add(this.mainPanel);
            this.Name = "VideoWallForm";
            this.Text = "VideoWallForm";
            this.mainPanel.Panel1.ResumeLayout(false);
            this.mainPanel.Panel1.PerformLayout();
            this.mainPanel.Panel2.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.tsVwMain.ResumeLayout(false);
            this.tsVwMain.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tpVwChannels.ResumeLayout(false);
            this.tpVwAppearance.ResumeLayout(false);
            this.gpxBorder.ResumeLayout(false);
            this.gpxBorder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwBorderAlpha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwBorderBevelAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwBorderSize)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwLocationTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwLocationLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwVerPx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwHorPx)).EndInit();
            this.tpVwPresets.ResumeLayout(false);
            this.pnlVwPresetDescription.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwPresetBorderAlpha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwPresetBorderBevelAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwPresetBorderSize)).EndInit();
            this.gbxVwPresetSettings.ResumeLayout(false);
            this.gbxVwPresetSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwPresets2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwPresets1)).EndInit();
            this.tpVwSettings.ResumeLayout(false);
            this.tpVwSettings.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwVGridInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVwHGridInterval)).EndInit();
            this.tpVwAbout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).EndInit();
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Entry point for key routing: arrow keys, Delete and the numeric-keypad Add key go to the
        /// wall together with the raw message, and all other keys are ignored.
        /// </summary>
        public bool HandleKeys(KeyEventArgs e, Message m) {
            switch (e.KeyCode) {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Delete:
                case Keys.Add:
                    _videowall.ProcessKey(e, m);
                    break;
            }
            // Returns false for every key, including forwarded ones, so the caller is never told
            // that a key was consumed.
            return false;
        }

        private void SetAboutInfo() {
            // Reads the file version of the assembly that contains this form, not its assembly
            // version.
            lblVersionInfo.Text = FileVersionInfo.GetVersionInfo(GetType().Assembly.Location).FileVersion;
            // Exactly one of three states is shown: an empty label when registered, a trial notice
            // while the trial check passes, and an expiry notice otherwise.
            if (Registration.IsRegistered()) lblRegistrationInfo.Text = "";
            else if (Registration.CheckTrial()) lblRegistrationInfo.Text = "Trial version";
            else lblRegistrationInfo.Text = "Trial period has expired";
        }

        void _vegas_ProjectOpened( object sender, EventArgs e ) {
            // Runs the same resize and settings refresh as the constructor, so a new project size
            // is reflected in the wall and in the new-channel size fields.
            _videowall.ResizeVideoWall();
            ApplySettings();
		}

		/// <summary>
		/// Copies control state into the shared Settings object. It is the counterpart of
		/// ApplySettings, except that the property grid label width is only saved here and is not
		/// restored by ApplySettings.
		/// </summary>
		public void SaveSettings() {
			_settings.PgLabelWidth = _videowall.PgGetLabelWidth( pgVwChannelProperties );
			_settings.LockAspectRatio = btnLockAspectRatio.Checked;
			_settings.SnapToGrid = btnVwSnapToGrid.Checked;
			_settings.ShowGrid = btnVwShowGrid.Checked;
			_settings.GridHSpacing = (int)nudVwHGridInterval.Value;
			_settings.GridVSpacing = (int)nudVwVGridInterval.Value;
			_settings.GridLinesColor = pnlGridLinesColor.BackColor;
            _settings.ShowChannelInfo = cbVwShowChannelInfo.Checked;
			_settings.NewChannelColor = pnlNewChannelColor.BackColor;
            // The selected combo text must match a BorderType member name for Enum.Parse to
            // succeed, so a border type has to be selected when this runs.
            _settings.NewChannelBorderType = (BorderType)Enum.Parse(typeof(BorderType), cbbVwBorderType.SelectedItem.ToString());
            _settings.NewChannelBorderSize = nudVwBorderSize.Value;
            _settings.NewChannelBorderColor = pnlVwBorderColor.BackColor;
            _settings.NewChannelBorderAlpha = (int)nudVwBorderAlpha.Value;
            _settings.NewChannelBorderBevelAngle = nudVwBorderBevelAngle.Value;
			_settings.DoLiveUpdate = btnLiveUpdate.Checked;
			_settings.ClearUnusedEvents = cbClearUnusedEvents.Checked;
			_settings.CreateChannelPerEvent = cbChannelPerEvent.Checked;
            _settings.ConfirmBuildPreset = cbVwConfirmBuildingPreset.Checked;
			_settings.VideoWallBackColor = pnlVideoWallBackColor.BackColor;
		}	

		/// <summary>
		/// First derives the new-channel size and position from the project frame, then loads the
		/// stored settings into the controls and pushes the grid and background state into the
		/// wall.
		/// </summary>
		public void ApplySettings() {
            // Half the frame, rounded with Math.Round's default round-half-to-even: a 1920x1080
            // project gives 960x540, and an odd width of 1281 gives 640.5, which rounds to 640.
            nudVwHorPx.Value  = (decimal)Math.Round( (double)_vegas.Project.Video.Width  / 2 );
			nudVwVerPx.Value  = (decimal)Math.Round( (double)_vegas.Project.Video.Height / 2 );
            // Centres the new channel: (1920 - 960) / 2 gives a left of 480 and (1080 - 540) / 2
            // gives a top of 270. These assignments do not resize the other box because neither
            // box has focus.
            nudVwLocationLeft.Value = (decimal)(_vegas.Project.Video.Width - (float)nudVwHorPx.Value) / 2;
            nudVwLocationTop.Value = (decimal)(_vegas.Project.Video.Height - (float)nudVwVerPx.Value) / 2;

            btnLockAspectRatio.Checked = _settings.LockAspectRatio;
			btnVwShowGrid.Checked = _settings.ShowGrid;
			btnVwSnapToGrid.Checked = _settings.SnapToGrid;
			nudVwHGridInterval.Value = _settings.GridHSpacing;
			nudVwVGridInterval.Value= _settings.GridVSpacing;
			pnlGridLinesColor.BackColor = _settings.GridLinesColor;
            cbVwShowChannelInfo.Checked = _settings.ShowChannelInfo;
            pnlVideoWallBackColor.BackColor = _settings.VideoWallBackColor;

			// Setting Checked in code does not raise the toolbar buttons' Click events, so the
			// wall is updated directly here to match.
			_videowall.ToggleSnapToGrid( _settings.SnapToGrid );
			_videowall.ToggleShowGrid( _settings.ShowGrid );
			_videowall.SetGridLinesColor( _settings.GridLinesColor );
            _videowall.SetBackgroundColor( _settings.VideoWallBackColor );

            // Changing the selection raises cbbVwBorderType_SelectedIndexChanged, which enables
            // only the border controls that apply to the stored type.
            cbbVwBorderType.SelectedItem = _settings.NewChannelBorderType.ToString();
            nudVwBorderSize.Value = _settings.NewChannelBorderSize;
            pnlVwBorderColor.BackColor = _settings.NewChannelBorderColor;
            nudVwBorderAlpha.Value = _settings.NewChannelBorderAlpha;
            nudVwBorderBevelAngle.Value = _settings.NewChannelBorderBevelAngle;

			// If the stored colour cannot be assigned, a fixed default replaces it in _settings as
			// well, so the next SaveSettings writes a usable value.
			try	{
				pnlNewChannelColor.BackColor = _settings.NewChannelColor;
			} catch {
				_settings.NewChannelColor = ColorTranslator.FromHtml( "#BDC9D3" );
				pnlNewChannelColor.BackColor = _settings.NewChannelColor;
			}

			btnLiveUpdate.Checked = _settings.DoLiveUpdate;
			cbClearUnusedEvents.Checked = _settings.ClearUnusedEvents;
			cbChannelPerEvent.Checked = _settings.CreateChannelPerEvent;
            cbVwConfirmBuildingPreset.Checked = _settings.ConfirmBuildPreset;
        }

		private void btnVwAddChannel_Click( object sender, EventArgs e ) {
			_videowall.AddNewChannel();
		}

		private void btnVwApply_Click( object sender, EventArgs e ) {
			_videowall.Apply();
		}

		private void btnVwRemovePanel_Click( object sender, EventArgs e ) {
			// Removes the wall's selected channel; the meaning of the false argument is defined by
			// VideoWall.
			_videowall.RemoveChannel( false );
		}

        private void btnVwShowGrid_Click(object sender, EventArgs e)
        {			
			// CheckOnClick has already flipped Checked before Click is raised, so the new state is
			// passed to the wall.
			_videowall.ToggleShowGrid( btnVwShowGrid.Checked );
		}

        private void btnVwSnapToGrid_Click(object sender, EventArgs e)
        {
			_videowall.ToggleSnapToGrid( btnVwSnapToGrid.Checked );
		}

		/// <summary>
		/// Shared by both spacing controls, so every change sends the current horizontal and
		/// vertical values together.
		/// </summary>
		private void nudVwGridSize_ValueChanged( object sender, EventArgs e ) {
			_videowall.ResizeGrid( (int)nudVwHGridInterval.Value, (int)nudVwVGridInterval.Value );
		}

		private void pnlNewChannelColor_Click( object sender, EventArgs e ) {
			using ( ColorDialog dlg = new ColorDialog() ) {
				if ( dlg.ShowDialog() == DialogResult.Cancel ) return;
				// Only stored in the panel colour; the wall is not told, and SaveSettings later
				// reads this colour into _settings.
				pnlNewChannelColor.BackColor = dlg.Color;
			}
		}

		private void pnlGridLinesColor_Click( object sender, EventArgs e ) {
			using ( ColorDialog dlg = new ColorDialog() ) {
				if ( dlg.ShowDialog() == DialogResult.Cancel ) return;
				pnlGridLinesColor.BackColor = dlg.Color;
				// Unlike the new-channel colour, the grid colour is applied to the wall
				// immediately.
				_videowall.SetGridLinesColor( pnlGridLinesColor.BackColor );
			}
		}
        
        private void pnlVideoWallBackColor_Click(object sender, EventArgs e)
        {
			using ( ColorDialog dlg = new ColorDialog() ) {
				if ( dlg.ShowDialog() == DialogResult.Cancel ) return;
				pnlVideoWallBackColor.BackColor = dlg.Color;
				_videowall.SetBackgroundColor( pnlVideoWallBackColor.BackColor );
			}
		}

		private void btnLiveUpdate_Click( object sender, EventArgs e ) {
			_videowall.ToggleLiveUpdate( btnLiveUpdate.Checked );
		}

		/// <summary>
		/// Both size boxes share this handler, so changing either one can update the other.
		/// </summary>
		private void NewChannelDimensions_ValueChanged( object sender, EventArgs e ) {
			SyncNewChannelDimensions( sender );
		}

		/// <summary>
		/// Runs the same sync on key release while the user types into a size box.
		/// </summary>
		private void NewChannelDimensions_KeyUp( object sender, KeyEventArgs e ) {
			SyncNewChannelDimensions( sender );
		}

		/// <summary>
		/// Keeps the new-channel width and height at the project's aspect ratio when the lock box
		/// is checked. For 1920x1080 the ratio is about 1.778, so typing a width of 800 sets the
		/// height to 450, and typing a height of 450 sets the width back to 800. Results are capped
		/// at the box maximum.
		/// </summary>
		private void SyncNewChannelDimensions( object sender ) {
			if ( !cbVwLockArNewChannel.Checked ) return;

			float aspectRatio = (float)_vegas.Project.Video.Width / (float)_vegas.Project.Video.Height;
			// The Focused test means only the box the user is editing drives the other one, so the
			// update it makes to the other box does not bounce back, and code-driven changes such
			// as those in ApplySettings never trigger a sync.
			if ( sender.Equals( nudVwHorPx ) && nudVwHorPx.Focused ) {
				// The float result is cast to decimal and kept within the control maximum of 9999.
				nudVwVerPx.Value = Math.Min( nudVwVerPx.Maximum, (decimal)( (float)nudVwHorPx.Value / aspectRatio ) );
			} else {
				if ( sender.Equals( nudVwVerPx ) && nudVwVerPx.Focused ) {
					nudVwHorPx.Value = Math.Min( nudVwHorPx.Maximum, (decimal)( (float)nudVwVerPx.Value * aspectRatio ) );
				}
			}
		}

        /// <summary>
        /// Each item is a pair of display caption and resource key. The caption selects the branch
        /// in the selection handler, and the key names the thumbnail image and the case in
        /// SavePresetSettings.
        /// </summary>
        private void PopulatePresetList()
        {
            cbbPresetList.Items.Add(new object[] { "Rows And Columns", "preset_rowscolumns" });
            cbbPresetList.Items.Add(new object[] { "Full Width Rows", "preset_fullwidthrows" });
            cbbPresetList.Items.Add(new object[] { "Full Height Columns", "preset_fullheightcolumns" });
            cbbPresetList.Items.Add(new object[] { "Picture In Picture", "preset_pip" });
            cbbPresetList.Items.Add(new object[] { "Large PIP", "preset_largepip" });
            cbbPresetList.Items.Add(new object[] { "Dallas", "preset_dallas" });
            cbbPresetList.SelectedIndex = 0;
        }

        /// <summary>
        /// Owner-draws the preset combo, using the exact DrawItemState combination to tell
        /// drop-down rows apart from the closed edit box. The edit box shows the caption in text,
        /// while list rows show the thumbnail image.
        /// </summary>
        private void cbbPresetList_DrawItem(object sender, DrawItemEventArgs e)
        {
            object[] item = (object[])cbbPresetList.Items[e.Index];
            // The thumbnail is looked up by resource key on every draw.
            Image img = (Image)VegasTools.Properties.Resources.ResourceManager.GetObject(item[1].ToString());

            // Centres the image horizontally in the row: a 196-pixel row with a 150-pixel image
            // gives x = 23, placed 3 pixels below the row top.
            Rectangle imgRectangle = new Rectangle((e.Bounds.Width - img.Width) / 2, e.Bounds.Y + 3, img.Width, img.Height);

            // This state combination is a non-highlighted drop-down row, drawn as a white
            // background with the image.
            if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
            {
                e.Graphics.FillRectangle(Brushes.White, new Rectangle(e.Bounds.X + 1, e.Bounds.Y, e.Bounds.Width - 2, e.Bounds.Height - 3));
                e.Graphics.DrawImage(img, imgRectangle);
                e.DrawFocusRectangle();
                return;
            }

            // The closed edit box without focus shows the caption in black; with focus and
            // selection it gets a highlight fill and white text.
            if (e.State == (DrawItemState.ComboBoxEdit | DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                using (Font font = new Font("Microsoft Sans Serif", 8))
                    e.Graphics.DrawString(item[0].ToString(), font, Brushes.Black, new Point(2, 3));
            else if (e.State == (DrawItemState.ComboBoxEdit | DrawItemState.Focus | DrawItemState.NoAccelerator | DrawItemState.NoFocusRect | DrawItemState.Selected))
            {
                Rectangle recto = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                e.Graphics.FillRectangle(SystemBrushes.MenuHighlight, recto);
                using (Font font = new Font("Microsoft Sans Serif", 8))
                    e.Graphics.DrawString(item[0].ToString(), font, Brushes.White, new Point(2, 3));
            }
            else
            {
                // Any other state, in practice a highlighted drop-down row, draws the image on the
                // menu highlight colour.
                e.Graphics.FillRectangle(SystemBrushes.MenuHighlight, new Rectangle(e.Bounds.X + 1, e.Bounds.Y, e.Bounds.Width - 2, e.Bounds.Height - 3));
                e.Graphics.DrawImage(img, imgRectangle);
                e.DrawFocusRectangle();
            }
        }

        private void cbbPresetList_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // Every drop-down row is 70 pixels tall to fit a thumbnail; the closed edit box keeps
            // the combo's own height.
            e.ItemHeight = 70;
        }

        /// <summary>
        /// Hides all preset parameter controls, then shows and labels only those the chosen preset
        /// uses, loads their stored values, resets the preset border controls to that preset's
        /// defaults, and finally enables the border controls that apply to the resulting border
        /// type.
        /// </summary>
        private void cbbPresetList_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblVwPresets1.Visible = false;
            lblVwPresets1_postfix.Visible = false;
            lblVwPresets2.Visible = false;
            nudVwPresets1.Visible = false;
            nudVwPresets2.Visible = false;
            cbVwPresets1.Visible = false;
            cbbVwPresets1.Visible = false;

            // The captions here must match those added in PopulatePresetList exactly, or no branch
            // runs and the previous preset name stays in place.
            switch (((object[])cbbPresetList.SelectedItem)[0].ToString())
            {
                case "Rows And Columns":
                    // Uses the preset name without the "preset_" prefix; this is the name handed
                    // to BuildPreset.
                    _currentPreset = "rowscolumns";
                    lblVwPresetDescription.Text = "Divide the screen in rows and columns.";
                    lblVwPresets1.Text = "Rows";
                    lblVwPresets2.Text = "Columns";
                    nudVwPresets1.Minimum = 2; nudVwPresets1.Maximum = 32; nudVwPresets1.Value = _settings.PresetRowsColumnsRows;
                    nudVwPresets2.Minimum = 2; nudVwPresets2.Maximum = 32; nudVwPresets2.Value = _settings.PresetRowsColumnsColumns;
                    cbVwPresets1.Text = "Keep Aspect Ratio"; cbVwPresets1.Checked = true;
                    lblVwPresets1.Visible = true;
                    lblVwPresets2.Visible = true;
                    nudVwPresets1.Visible = true;
                    nudVwPresets2.Visible = true;
                    cbVwPresets1.Visible = true;
                    cbbVwPresetBorderType.SelectedItem = BorderType.Solid.ToString();
                    nudVwPresetBorderSize.Value = (decimal)0.01;
                    pnlVwPresetBorderColor.BackColor = System.Drawing.Color.Black;
                    nudVwPresetBorderAlpha.Value = 255;
                    nudVwPresetBorderBevelAngle.Value = 325;
                    break;
                case "Full Width Rows":
                    _currentPreset = "fullwidthrows";
                    lblVwPresetDescription.Text = "Divide the screen in fullwidth rows.";
                    lblVwPresets1.Text = "Rows";
                    nudVwPresets1.Value = _settings.PresetFullWidthRowsRows;
                    nudVwPresets1.Minimum = 2; nudVwPresets1.Maximum = 32;
                    lblVwPresets1.Visible = true;
                    nudVwPresets1.Visible = true;
                    cbbVwPresetBorderType.SelectedItem = BorderType.Solid.ToString();
                    nudVwPresetBorderSize.Value = (decimal)0.01;
                    pnlVwPresetBorderColor.BackColor = System.Drawing.Color.Black;
                    nudVwPresetBorderAlpha.Value = 255;
                    nudVwPresetBorderBevelAngle.Value = 325;
                    break;
                case "Full Height Columns":
                    _currentPreset = "fullheightcolumns";
                    lblVwPresetDescription.Text = "Divide the screen in fullheight columns.";
                    lblVwPresets1.Text = "Columns";
                    nudVwPresets1.Minimum = 2; nudVwPresets1.Maximum = 32; nudVwPresets1.Value = _settings.PresetFullHeightColumnsColumns;
                    lblVwPresets1.Visible = true;
                    nudVwPresets1.Visible = true;
                    cbbVwPresetBorderType.SelectedItem = BorderType.Solid.ToString();
                    nudVwPresetBorderSize.Value = (decimal)0.01;
                    pnlVwPresetBorderColor.BackColor = System.Drawing.Color.Black;
                    nudVwPresetBorderAlpha.Value = 255;
                    nudVwPresetBorderBevelAngle.Value = 325;
                    break;
                case "Picture In Picture":
                    _currentPreset = "pip";
                    lblVwPresetDescription.Text = "Show Picture In Picture in one of the corners.";
                    lblVwPresets1.Text = "PIP Corner";
                    cbbVwPresets1.Items.Clear();
                    cbbVwPresets1.Items.Add("Bottom Right");
                    cbbVwPresets1.Items.Add("Bottom Left");
                    cbbVwPresets1.Items.Add("Top Right");
                    cbbVwPresets1.Items.Add("Top Left");
                    // The stored corner text must equal one of the four items to be selected;
                    // otherwise the Build button passes null for the corner.
                    cbbVwPresets1.SelectedItem = _settings.PresetPIPPosition;
                    lblVwPresets1.Visible = true;
                    cbbVwPresets1.Visible = true;
                    cbbVwPresetBorderType.SelectedItem = BorderType.Solid.ToString();
                    nudVwPresetBorderSize.Value = (decimal)0.01;
                    pnlVwPresetBorderColor.BackColor = System.Drawing.Color.Black;
                    nudVwPresetBorderAlpha.Value = 255;
                    nudVwPresetBorderBevelAngle.Value = 325;
                    break;
                case "Large PIP":
                    _currentPreset = "largepip";
                    lblVwPresetDescription.Text = "Large Picture in Picture with a blurred border";
                    lblVwPresets1.Text = "Padding";
                    lblVwPresets1_postfix.Text = "%";
                    // Padding always resets to 10 percent on selection, and SavePresetSettings has
                    // no case that stores it.
                    nudVwPresets1.Minimum = 1; nudVwPresets1.Maximum = 45; nudVwPresets1.Value = 10;
                    lblVwPresets1.Visible = true;
                    lblVwPresets1_postfix.Visible = true;
                    nudVwPresets1.Visible = true;

                    cbbVwPresetBorderType.SelectedItem = BorderType.Blurred.ToString();
                    nudVwPresetBorderSize.Value = (decimal)0.05;
                    pnlVwPresetBorderColor.BackColor = System.Drawing.Color.Black;
                    nudVwPresetBorderAlpha.Value = 255;
                    nudVwPresetBorderBevelAngle.Value = 325;
                    break;
                // This preset shows no parameter controls; only its border defaults are set.
                case "Dallas":
                    _currentPreset = "dallas";
                    lblVwPresetDescription.Text = "Dallas intro look alike";
                    cbbVwPresetBorderType.SelectedItem = BorderType.Solid.ToString();
                    nudVwPresetBorderSize.Value = (decimal)0.05;
                    pnlVwPresetBorderColor.BackColor = System.Drawing.Color.Black;
                    nudVwPresetBorderAlpha.Value = 255;
                    nudVwPresetBorderBevelAngle.Value = 325;
                    break;
            }

            string borderType = cbbVwPresetBorderType.SelectedItem.ToString();
            // Enabling rules by border type: None disables everything, Blurred allows only size,
            // Beveled allows colour, size and bevel angle, and Solid allows colour, size and
            // alpha.
            pnlVwPresetBorderColor.Enabled = (borderType != "None" && borderType != "Blurred");
            nudVwPresetBorderSize.Enabled = (borderType != "None");
            nudVwPresetBorderBevelAngle.Enabled = (borderType == "Beveled");
            nudVwPresetBorderAlpha.Enabled = (borderType == "Solid");
        }

        private void btnVwBuildPreset_Click(object sender, EventArgs e)
        {
            // The shown parameter values are written to _settings before the build, so they come
            // back the next time this preset is selected.
            SavePresetSettings( ((object[])cbbPresetList.SelectedItem)[1].ToString() );
            // Only slots 0 to 3 are filled: the first count, the second count, the checkbox, and
            // the corner text or null. Hidden controls still contribute their current values, so
            // the preset decides which slots it reads.
            object[] presetParams = new object[10];
            presetParams[0] = (int)nudVwPresets1.Value;
            presetParams[1] = (int)nudVwPresets2.Value;
            presetParams[2] = cbVwPresets1.Checked;
            presetParams[3] = (cbbVwPresets1.SelectedItem!=null)?cbbVwPresets1.SelectedItem.ToString():null;
			_videowall.BuildPreset( _currentPreset,
									presetParams,
                                    new BorderDef()
                                    {
                                        BorderType = (BorderType)Enum.Parse(typeof(BorderType), cbbVwPresetBorderType.SelectedItem.ToString()),
                                        BorderSize = nudVwPresetBorderSize.Value,
                                        BorderColor = pnlVwPresetBorderColor.BackColor, 
                                        BorderAlpha = (int)nudVwPresetBorderAlpha.Value,
                                        BorderBevelAngle = nudVwPresetBorderBevelAngle.Value
                                    });
        }

		/// <summary>
		/// Matches on resource keys, which carry the "preset_" prefix. Large PIP and Dallas have no
		/// case and store nothing.
		/// </summary>
		private void SavePresetSettings( string presetName ) {
			switch ( presetName ) {
				case "preset_rowscolumns":
					_settings.PresetRowsColumnsRows = (int)nudVwPresets1.Value;
					_settings.PresetRowsColumnsColumns = (int)nudVwPresets2.Value;
					break;
				case "preset_fullheightcolumns":
					_settings.PresetFullHeightColumnsColumns = (int)nudVwPresets1.Value;
					break;
				case "preset_fullwidthrows":
					_settings.PresetFullWidthRowsRows = (int)nudVwPresets1.Value;
					break;
				case "preset_pip":
					if ( cbbVwPresets1.SelectedItem != null )
						_settings.PresetPIPPosition = cbbVwPresets1.SelectedItem.ToString();
					break;
			}
		}

        private void pnlVwBorderColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            // Cancelling leaves the colour unchanged; the new colour is only saved to _settings by
            // SaveSettings.
            if (dlg.ShowDialog() == DialogResult.Cancel) return;
            pnlVwBorderColor.BackColor = dlg.Color;
        }

        private void cbbVwBorderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns early when nothing is selected, which avoids dereferencing a null
            // SelectedItem.
            if (cbbVwBorderType.SelectedIndex < 0) return;
            string borderType = cbbVwBorderType.SelectedItem.ToString();
            // Uses the same enabling rules as the preset border controls, here applied to the
            // border for new channels.
            pnlVwBorderColor.Enabled = (borderType != "None" && borderType != "Blurred");
            nudVwBorderSize.Enabled = (borderType != "None");
            nudVwBorderBevelAngle.Enabled = (borderType == "Beveled");
            nudVwBorderAlpha.Enabled = (borderType == "Solid");
        }

        private void btnVwLoadDefaultSettings_Click(object sender, EventArgs e)
        {
            // Reloads _settings, with the argument choosing between the default and the last saved
            // values, then refreshes the controls and the wall from it.
            _settings.LoadSettings(true);
            ApplySettings();
        }

        private void btnVwLoadPreviousSettings_Click(object sender, EventArgs e)
        {
            _settings.LoadSettings(false);
            ApplySettings();
        }

        private void btnVwSaveVideoWall_Click(object sender, EventArgs e)
        {
            _videowall.SaveVideoWall();
        }

        private void btnVwLoadVideoWall_Click(object sender, EventArgs e)
        {
            _videowall.LoadVideoWall();
        }

        private void btnLockAspectRatio_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled Checked, so the wall receives the new lock state.
            _videowall.LockAspectRatio(btnLockAspectRatio.Checked);
        }

        private void btnVwClearVideoWall_Click(object sender, EventArgs e)
        {
            _videowall.ClearAll();
        }

        private void cbVwShowChannelInfo_CheckedChanged(object sender, EventArgs e)
        {
            // Also raised when ApplySettings changes Checked, so loading settings updates the
            // wall's channel info display.
            _videowall.ShowChannelInfo(cbVwShowChannelInfo.Checked);
        }

        private void lblUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the fixed web address to Process.Start, which opens it with the system's
            // default handler.
            Process.Start("http://www.gartero.com");
        }
    }
}
