/*
 * Hosts the tool window inside Vegas. A split container holds a tool list on the left and tool
 * panels on the right; choosing a list entry shows its panel and hides the other panels tagged
 * "ToolPanel". The video effects panel rebuilds its list view through LoadEffects from what
 * ToolsLib returns for the current level mask and "only selected" filter. That refresh runs on
 * project open, on filter changes, on paint and on Vegas change events, which are subscribed only
 * while the panel is visible. Enable and Disable set Bypass on the selected rows inside one undo
 * block, and Remove passes the selected effects to ToolsLib. SaveSettings and LoadSettings persist
 * the chosen tool, view, column widths and filters through RegistryHelper.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace VegasTools
{	
	public class ToolForm : Form
	{
		#region Private Members

		private System.ComponentModel.IContainer components;
		private Panel pnlVideoEffects;
		private TextBox textBox1;
		private CheckBox checkBox1;
		private TableLayoutPanel tableLayoutPanel1;
		private ListView lvwSelectedVideoEffects;
		private ToolStrip tsEffectList;
		private ToolStripButton btnRemove;
		private ToolStripButton btnDisable;
		private ToolStripButton btnEnable;
		private ToolStripSplitButton btnView;
		private ToolStripMenuItem thumbnailsToolStripMenuItem;
		private ToolStripMenuItem detailsToolStripMenuItem;
		private ToolStripMenuItem listToolStripMenuItem;
		private GroupBox gbxShowEffectsOf;
		private CheckBox cbShowVideoOutputEffects;
		private CheckBox cbShowMediaEffects;
		private CheckBox cbShowEventEffects;
		private CheckBox cbShowTrackEffects;
		private CheckBox cbShowSelectedEffects;
		private ListBox ToolsList;
		internal SplitContainer mainPannel;
		private ToolsLib _toolsLib;
		private Vegas _vegas;
		/// <summary>
		/// Application key under which every RegistryHelper setting of this form is stored.
		/// </summary>
		private string _appName = "VegasTools";

		#endregion

		#region Constructors
		/// <summary>
		/// InitializeComponent must run before DockToolPanels and PopulateToolsList because both
		/// use the controls it creates. The columns are added with keys so that
		/// Columns["Description"] and the other key lookups in SaveSettings and LoadSettings
		/// resolve. A width of -2 sizes each column to its header.
		/// </summary>
		public ToolForm(Vegas vegas)
		{
			_vegas = vegas;
			InitializeComponent();
			_toolsLib = new ToolsLib(vegas);
			
			DockToolPanels();
			PopulateToolsList();
			lvwSelectedVideoEffects.Columns.Add("Description", "Description", -2, HorizontalAlignment.Left, -1);
			lvwSelectedVideoEffects.Columns.Add("Level", "Level", -2, HorizontalAlignment.Left, -1);
			lvwSelectedVideoEffects.Columns.Add("State", "State", -2, HorizontalAlignment.Left, -1);
			_vegas.ProjectOpened += new EventHandler(_vegas_ProjectOpened);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// A fresh delegate works for removal because delegates compare equal by target and
			// method, so this detaches the handler added in the constructor.
			_vegas.ProjectOpened -= new EventHandler(_vegas_ProjectOpened);
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void _vegas_ProjectOpened(object sender, EventArgs e)
		{
			LoadEffects();
		}

		void ToolsList_SelectedIndexChanged(object sender, EventArgs e)
		{
	        // SelectedIndex is -1 when nothing is selected, for example while the DataSource is
	        // being bound.
	        if (ToolsList.SelectedIndex < 0) return;
			ShowToolPanel(((ToolsListItem)ToolsList.SelectedItem).ToolPanel);
		}

		void ShowToolPanel(Control toolPanel)
		{
			foreach(Control c in mainPannel.Panel2.Controls)
			{
				// Only controls tagged "ToolPanel" are toggled, so other controls in Panel2 keep
				// their visibility.
				if((string)c.Tag == "ToolPanel")
					c.Visible = c.Equals(toolPanel);
			}
		}

		void DockToolPanels()
		{
			foreach(Control c in mainPannel.Panel2.Controls)
			{
				if((string)c.Tag == "ToolPanel")
					c.Dock = DockStyle.Fill;
			}
		}

		void PopulateToolsList()
		{
			// The ListBox shows each item's ToString, which is its DisplayName. A new tool needs
			// an entry here plus a panel in Panel2 tagged "ToolPanel".
			ToolsList.DataSource = new System.Collections.ArrayList
			{
				new ToolsListItem("Video Effects", pnlVideoEffects)
			};
		}

		VegasEffect.EffectLevel GetEffectLevelMask()
		{
			// Starts from EffectLevel.All and ORs in the level of each checked box. The same mask
			// is used both for listing and for removal.
			VegasEffect.EffectLevel filter = VegasEffect.EffectLevel.All;
			if(cbShowMediaEffects .Checked)filter |= VegasEffect.EffectLevel.Media;
			if(cbShowTrackEffects.Checked)filter |= VegasEffect.EffectLevel.Track;
			if(cbShowEventEffects.Checked)filter |= VegasEffect.EffectLevel.Event;
			if(cbShowVideoOutputEffects.Checked)filter |= VegasEffect.EffectLevel.VideoOutput;
			return filter;
		}

		void LoadEffects()
		{
			// Clearing first makes each call a full rebuild. Each row must fill the three columns
			// from the constructor in order: the item text, then Level, then State.
			lvwSelectedVideoEffects.Items.Clear();
			  
		    foreach(VegasEffect ve in _toolsLib.GetVideoEffects(GetEffectLevelMask(),cbShowSelectedEffects.Checked))
		    {
				EffectListViewItem item =(EffectListViewItem) lvwSelectedVideoEffects.Items.Add(
					new EffectListViewItem(ve));
				item.SubItems.Add(ve.Level.ToString());
				// A bypassed effect shows as "Disabled" and any other as "Enabled".
				item.SubItems.Add(ve.VideoEffect.Bypass?"Disabled":"Enabled");				
		    }
		}

		private void toolPanel_VisibleChanged(object sender, EventArgs e)
		{
			// Vegas change events refresh the list only while the panel is shown. Both branches
			// name the same five events and must be kept in step, or a handler stays attached.
			if(pnlVideoEffects.Visible)
			{
				LoadEffects();
				_vegas.TrackEventStateChanged += new EventHandler(_vegas_TrackEventStateChanged);
				_vegas.TrackStateChanged += new EventHandler(_vegas_TrackEventStateChanged);
				_vegas.MediaPoolChanged += new EventHandler(_vegas_TrackEventStateChanged);
				_vegas.TrackEventCountChanged += new EventHandler(_vegas_TrackEventStateChanged);
				_vegas.TrackCountChanged += new EventHandler(_vegas_TrackEventStateChanged);
			}
			else
			{
				_vegas.TrackEventStateChanged -= new EventHandler(_vegas_TrackEventStateChanged);							
				_vegas.TrackStateChanged -= new EventHandler(_vegas_TrackEventStateChanged);		
				_vegas.MediaPoolChanged -= new EventHandler(_vegas_TrackEventStateChanged);
				_vegas.TrackEventCountChanged -= new EventHandler(_vegas_TrackEventStateChanged);
				_vegas.TrackCountChanged -= new EventHandler(_vegas_TrackEventStateChanged);
			}
		}

		void _vegas_TrackEventStateChanged(object sender, EventArgs e)
		{
			textBox1.Text += "0";
			// The handler can still fire while hidden if it was attached more than once, so the
			// visibility check guards the rebuild.
			if(!pnlVideoEffects.Visible) return;
			LoadEffects();
		}

		private void btnDisable_Click(object sender, EventArgs e)
		{
			// Passes the whole index range, and EnableVideoEffects keeps only selected rows. With
			// an empty list the range is 0 to -1, so the loop does not run.
			EnableVideoEffects(false, 0, lvwSelectedVideoEffects.Items.Count - 1);
		}

		private void btnEnable_Click(object sender, EventArgs e)
		{
			EnableVideoEffects(true, 0, lvwSelectedVideoEffects.Items.Count - 1);
		}
		
		void EnableVideoEffects(bool enable, int indexBegin, int indexEnd)
		{	
		    // Every Bypass change is grouped into one undo step named for the direction.
		    // LoadEffects runs afterwards so the State column shows the new values.
		    using(new UndoBlock(enable?"Enable Video Effects":"Disable Video Effects"))
		    for(int i = indexBegin; i <= indexEnd; i ++)
		        if(lvwSelectedVideoEffects.Items[i].Selected)
		            ((EffectListViewItem)lvwSelectedVideoEffects.Items[i]).Effect.VideoEffect.Bypass = !enable;
			LoadEffects();
		}
		
		private void RemoveVideoEffects()
		{
			// The effects are copied out before LoadEffects clears the list and drops the
			// selection.
			System.Collections.ArrayList ves = new System.Collections.ArrayList();
		    foreach(Object lvwItem in lvwSelectedVideoEffects.SelectedItems)
		    	ves.Add(((EffectListViewItem)lvwItem).Effect.VideoEffect);
 		    _toolsLib.RemoveVideoEffects(GetEffectLevelMask(),ves);
		    LoadEffects();
		}
		
		public void SaveSettings()
		{
			// Save selected tool
			RegistryHelper.SaveSetting(_appName, "General", "SelectedTool", ToolsList.SelectedItem.ToString());

			// Save column Width
			int descWidth = lvwSelectedVideoEffects.Columns["Description"].Width;
			int levelWidth = lvwSelectedVideoEffects.Columns["Level"].Width;
			int stateWidth = lvwSelectedVideoEffects.Columns["State"].Width;
			RegistryHelper.SaveSetting(_appName, "Effects", "DescriptionColumnWidth", descWidth.ToString());
			RegistryHelper.SaveSetting(_appName, "Effects", "LevelColumnWidth", levelWidth.ToString());
			RegistryHelper.SaveSetting(_appName, "Effects", "StateColumnWidth", stateWidth.ToString());

			// Save Filter
			RegistryHelper.SaveSetting(_appName, "Effects", "ShowOnlySelectedEffects", cbShowSelectedEffects.Checked ? "true" : "false");
			RegistryHelper.SaveSetting(_appName, "Effects", "ShowMediaEffects", cbShowMediaEffects.Checked ? "true" : "false");
			RegistryHelper.SaveSetting(_appName, "Effects", "ShowTrackEffects", cbShowTrackEffects.Checked ? "true" : "false");
			RegistryHelper.SaveSetting(_appName, "Effects", "ShowEventEffects", cbShowEventEffects.Checked ? "true" : "false");
			RegistryHelper.SaveSetting(_appName, "Effects", "ShowVideoOutputEffects", cbShowVideoOutputEffects.Checked ? "true" : "false");
		}

		public void LoadSettings()
		{
			// Load selected tool index
			string selectedTool = RegistryHelper.GetSetting(_appName, "General", "SelectedTool", "");
			// The saved tool is matched by display name. If nothing matches, the current selection
			// is left as it is.
			int index = 0;
			foreach (ToolsListItem toolsItem in ToolsList.Items)
			{
				if (toolsItem.ToString() == selectedTool)
				{
					ToolsList.SelectedIndex = index;
					break;
				}
				else
				{
					index++;
				}
			}			

			// Load view
			switch(RegistryHelper.GetSetting(_appName, "Effects", "ListView", "Details"))
			{
				case "Details":
					lvwSelectedVideoEffects.View = View.Details;
					break;
				case "List":
					lvwSelectedVideoEffects.View = View.List;
					break;
				case "Thumbnails":
					lvwSelectedVideoEffects.View = View.LargeIcon;
					break;
			}

			// Get Columns
			int descWidth = Convert.ToInt32(RegistryHelper.GetSetting(_appName, "Effects", "DescriptionColumnWidth", "200"));
			int levelWidth = Convert.ToInt32(RegistryHelper.GetSetting(_appName, "Effects", "LevelColumnWidth", "100"));
			int stateWidth = Convert.ToInt32( RegistryHelper.GetSetting(_appName, "Effects", "StateColumnWidth", "100"));

			// Save to Listview columns			
			lvwSelectedVideoEffects.Columns["Description"].Width = descWidth;
			lvwSelectedVideoEffects.Columns["Level"].Width = levelWidth;
			lvwSelectedVideoEffects.Columns["State"].Width = stateWidth;
			
			// Load Filter
			cbShowSelectedEffects.Checked = Convert.ToBoolean(RegistryHelper.GetSetting(_appName, "Effects", "ShowOnlySelectedEffects", "false"));					
			cbShowTrackEffects.Checked =Convert.ToBoolean(RegistryHelper.GetSetting(_appName, "Effects", "ShowTrackEffects", "true"));					
			cbShowEventEffects.Checked =Convert.ToBoolean( RegistryHelper.GetSetting(_appName, "Effects", "ShowEventEffects", "true"));					
			cbShowMediaEffects.Checked = Convert.ToBoolean(RegistryHelper.GetSetting(_appName, "Effects", "ShowMediaEffects", "true"));					
			cbShowVideoOutputEffects.Checked = Convert.ToBoolean(RegistryHelper.GetSetting(_appName, "Effects", "ShowVideoOutputEffects", "true"));										
		}

		private void btnRemoveVideoEffects_Click(object sender, EventArgs e)
		{
			RemoveVideoEffects();
		}

		/// <summary>
		/// Each view menu item saves its choice at once, using the strings that LoadSettings
		/// switches on.
		/// </summary>
		private void thumbnailsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			lvwSelectedVideoEffects.View = View.LargeIcon;
			RegistryHelper.SaveSetting(_appName, "Effects", "ListView", "Thumbnails");
		}

		private void detailsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			lvwSelectedVideoEffects.View = View.Details;
			RegistryHelper.SaveSetting(_appName, "Effects", "ListView", "Details");
		}

		private void listToolStripMenuItem_Click(object sender, EventArgs e)
		{
			lvwSelectedVideoEffects.View = View.List;
			RegistryHelper.SaveSetting(_appName, "Effects", "ListView", "List");
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			RemoveVideoEffects();
		}

		private void btnDisable_Click_1(object sender, EventArgs e)
		{
			EnableVideoEffects(false, 0, lvwSelectedVideoEffects.Items.Count - 1);
		}

		private void btnEnable_Click_1(object sender, EventArgs e)
		{
			EnableVideoEffects(true, 0, lvwSelectedVideoEffects.Items.Count - 1);
		}
		
		private void cbShowEffects_CheckedChanged(object sender, EventArgs e)
		{
			LoadEffects();
		}

		private void pnlVideoEffects_Enter(object sender, EventArgs e)
		{
		}

		private void pnlVideoEffects_Leave(object sender, EventArgs e)
		{
				
		}

		/// <summary>
		/// Rebuilds the effect list on every paint of the panel, on top of the event-driven
		/// refreshes.
		/// </summary>
		private void pnlVideoEffects_Paint(object sender, PaintEventArgs e)
		{
			textBox1.Text += "1";			
			LoadEffects();
		}
		#endregion
		
		#region Windows Form Designer generated code
	
		/// <summary>
		/// Lays out the form. pnlVideoEffects is tagged "ToolPanel" and wired to VisibleChanged and
		/// Paint. All five filter checkboxes share cbShowEffects_CheckedChanged, and the toolbar
		/// buttons are wired to btnRemove_Click, btnDisable_Click_1 and btnEnable_Click_1.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolForm));
			this.pnlVideoEffects = new System.Windows.Forms.Panel();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lvwSelectedVideoEffects = new System.Windows.Forms.ListView();
			this.tsEffectList = new System.Windows.Forms.ToolStrip();
			this.btnRemove = new System.Windows.Forms.ToolStripButton();
			this.btnDisable = new System.Windows.Forms.ToolStripButton();
			this.btnEnable = new System.Windows.Forms.ToolStripButton();
			this.btnView = new System.Windows.Forms.ToolStripSplitButton();
			this.thumbnailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.detailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gbxShowEffectsOf = new System.Windows.Forms.GroupBox();
			this.cbShowVideoOutputEffects = new System.Windows.Forms.CheckBox();
			this.cbShowMediaEffects = new System.Windows.Forms.CheckBox();
			this.cbShowEventEffects = new System.Windows.Forms.CheckBox();
			this.cbShowTrackEffects = new System.Windows.Forms.CheckBox();
			this.cbShowSelectedEffects = new System.Windows.Forms.CheckBox();
			this.ToolsList = new System.Windows.Forms.ListBox();
			this.mainPannel = new System.Windows.Forms.SplitContainer();
			this.pnlVideoEffects.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tsEffectList.SuspendLayout();
			this.gbxShowEffectsOf.SuspendLayout();
			this.mainPannel.Panel1.SuspendLayout();
			this.mainPannel.Panel2.SuspendLayout();
			this.mainPannel.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlVideoEffects
			// 
			this.pnlVideoEffects.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlVideoEffects.Controls.Add(this.textBox1);
			this.pnlVideoEffects.Controls.Add(this.checkBox1);
			this.pnlVideoEffects.Controls.Add(this.tableLayoutPanel1);
			this.pnlVideoEffects.Controls.Add(this.gbxShowEffectsOf);
			this.pnlVideoEffects.Location = new System.Drawing.Point(25, 27);
			this.pnlVideoEffects.Name = "pnlVideoEffects";
			this.pnlVideoEffects.Padding = new System.Windows.Forms.Padding(10, 10, 10, 5);
			this.pnlVideoEffects.Size = new System.Drawing.Size(725, 405);
			this.pnlVideoEffects.TabIndex = 2;
			this.pnlVideoEffects.Tag = "ToolPanel";
			this.pnlVideoEffects.VisibleChanged += new System.EventHandler(this.toolPanel_VisibleChanged);
			this.pnlVideoEffects.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlVideoEffects_Paint);
			this.pnlVideoEffects.Leave += new System.EventHandler(this.pnlVideoEffects_Leave);
			this.pnlVideoEffects.Enter += new System.EventHandler(this.pnlVideoEffects_Enter);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(20, 261);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(100, 20);
			this.textBox1.TabIndex = 13;
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(20, 216);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(80, 17);
			this.checkBox1.TabIndex = 12;
			this.checkBox1.Text = "checkBox1";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.lvwSelectedVideoEffects, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.tsEffectList, 0, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(186, 13);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(522, 374);
			this.tableLayoutPanel1.TabIndex = 11;
			// 
			// lvwSelectedVideoEffects
			// 
			this.lvwSelectedVideoEffects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lvwSelectedVideoEffects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvwSelectedVideoEffects.FullRowSelect = true;
			this.lvwSelectedVideoEffects.Location = new System.Drawing.Point(4, 30);
			this.lvwSelectedVideoEffects.Name = "lvwSelectedVideoEffects";
			this.lvwSelectedVideoEffects.Size = new System.Drawing.Size(514, 340);
			this.lvwSelectedVideoEffects.TabIndex = 10;
			this.lvwSelectedVideoEffects.UseCompatibleStateImageBehavior = false;
			// 
			// tsEffectList
			// 
			this.tsEffectList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.tsEffectList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tsEffectList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsEffectList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRemove,
            this.btnDisable,
            this.btnEnable,
            this.btnView});
			this.tsEffectList.Location = new System.Drawing.Point(1, 1);
			this.tsEffectList.Name = "tsEffectList";
			this.tsEffectList.Size = new System.Drawing.Size(520, 25);
			this.tsEffectList.TabIndex = 0;
			// 
			// btnRemove
			// 
			this.btnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(50, 22);
			this.btnRemove.Text = "Remove";
			this.btnRemove.ToolTipText = "Delete selected Effects";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnDisable
			// 
			this.btnDisable.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDisable.Name = "btnDisable";
			this.btnDisable.Size = new System.Drawing.Size(45, 22);
			this.btnDisable.Text = "Disable";
			this.btnDisable.ToolTipText = "Disable selected Effects";
			this.btnDisable.Click += new System.EventHandler(this.btnDisable_Click_1);
			// 
			// btnEnable
			// 
			this.btnEnable.Image = ((System.Drawing.Image)(resources.GetObject("btnEnable.Image")));
			this.btnEnable.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnEnable.Name = "btnEnable";
			this.btnEnable.Size = new System.Drawing.Size(59, 22);
			this.btnEnable.Text = "Enable";
			this.btnEnable.ToolTipText = "Enable selected Effects";
			this.btnEnable.Click += new System.EventHandler(this.btnEnable_Click_1);
			// 
			// btnView
			// 
			this.btnView.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.thumbnailsToolStripMenuItem,
            this.detailsToolStripMenuItem,
            this.listToolStripMenuItem});
			this.btnView.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnView.Name = "btnView";
			this.btnView.Size = new System.Drawing.Size(16, 22);
			this.btnView.Text = "Views";
			this.btnView.ToolTipText = "Views";
			// 
			// thumbnailsToolStripMenuItem
			// 
			this.thumbnailsToolStripMenuItem.Name = "thumbnailsToolStripMenuItem";
			this.thumbnailsToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
			this.thumbnailsToolStripMenuItem.Text = "Thumbnails";
			this.thumbnailsToolStripMenuItem.Click += new System.EventHandler(this.thumbnailsToolStripMenuItem_Click);
			// 
			// detailsToolStripMenuItem
			// 
			this.detailsToolStripMenuItem.Name = "detailsToolStripMenuItem";
			this.detailsToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
			this.detailsToolStripMenuItem.Text = "Details";
			this.detailsToolStripMenuItem.Click += new System.EventHandler(this.detailsToolStripMenuItem_Click);
			// 
			// listToolStripMenuItem
			// 
			this.listToolStripMenuItem.Name = "listToolStripMenuItem";
			this.listToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
			this.listToolStripMenuItem.Text = "List";
			this.listToolStripMenuItem.Click += new System.EventHandler(this.listToolStripMenuItem_Click);
			// 
			// gbxShowEffectsOf
			// 
			this.gbxShowEffectsOf.Controls.Add(this.cbShowVideoOutputEffects);
			this.gbxShowEffectsOf.Controls.Add(this.cbShowMediaEffects);
			this.gbxShowEffectsOf.Controls.Add(this.cbShowEventEffects);
			this.gbxShowEffectsOf.Controls.Add(this.cbShowTrackEffects);
			this.gbxShowEffectsOf.Controls.Add(this.cbShowSelectedEffects);
			this.gbxShowEffectsOf.Location = new System.Drawing.Point(13, 14);
			this.gbxShowEffectsOf.Name = "gbxShowEffectsOf";
			this.gbxShowEffectsOf.Size = new System.Drawing.Size(167, 158);
			this.gbxShowEffectsOf.TabIndex = 5;
			this.gbxShowEffectsOf.TabStop = false;
			this.gbxShowEffectsOf.Text = "Show Effects";
			// 
			// cbShowVideoOutputEffects
			// 
			this.cbShowVideoOutputEffects.AutoSize = true;
			this.cbShowVideoOutputEffects.Location = new System.Drawing.Point(7, 133);
			this.cbShowVideoOutputEffects.Name = "cbShowVideoOutputEffects";
			this.cbShowVideoOutputEffects.Size = new System.Drawing.Size(151, 17);
			this.cbShowVideoOutputEffects.TabIndex = 4;
			this.cbShowVideoOutputEffects.Text = "Show VideoOutput Effects";
			this.cbShowVideoOutputEffects.UseVisualStyleBackColor = true;
			this.cbShowVideoOutputEffects.CheckedChanged += new System.EventHandler(this.cbShowEffects_CheckedChanged);
			// 
			// cbShowMediaEffects
			// 
			this.cbShowMediaEffects.AutoSize = true;
			this.cbShowMediaEffects.Location = new System.Drawing.Point(7, 109);
			this.cbShowMediaEffects.Name = "cbShowMediaEffects";
			this.cbShowMediaEffects.Size = new System.Drawing.Size(121, 17);
			this.cbShowMediaEffects.TabIndex = 3;
			this.cbShowMediaEffects.Text = "Show Media Effects";
			this.cbShowMediaEffects.UseVisualStyleBackColor = true;
			this.cbShowMediaEffects.CheckedChanged += new System.EventHandler(this.cbShowEffects_CheckedChanged);
			// 
			// cbShowEventEffects
			// 
			this.cbShowEventEffects.AutoSize = true;
			this.cbShowEventEffects.Location = new System.Drawing.Point(7, 85);
			this.cbShowEventEffects.Name = "cbShowEventEffects";
			this.cbShowEventEffects.Size = new System.Drawing.Size(120, 17);
			this.cbShowEventEffects.TabIndex = 2;
			this.cbShowEventEffects.Text = "Show Event Effects";
			this.cbShowEventEffects.UseVisualStyleBackColor = true;
			this.cbShowEventEffects.CheckedChanged += new System.EventHandler(this.cbShowEffects_CheckedChanged);
			// 
			// cbShowTrackEffects
			// 
			this.cbShowTrackEffects.AutoSize = true;
			this.cbShowTrackEffects.Location = new System.Drawing.Point(7, 61);
			this.cbShowTrackEffects.Name = "cbShowTrackEffects";
			this.cbShowTrackEffects.Size = new System.Drawing.Size(120, 17);
			this.cbShowTrackEffects.TabIndex = 1;
			this.cbShowTrackEffects.Text = "Show Track Effects";
			this.cbShowTrackEffects.UseVisualStyleBackColor = true;
			this.cbShowTrackEffects.CheckedChanged += new System.EventHandler(this.cbShowEffects_CheckedChanged);
			// 
			// cbShowSelectedEffects
			// 
			this.cbShowSelectedEffects.AutoSize = true;
			this.cbShowSelectedEffects.Location = new System.Drawing.Point(7, 20);
			this.cbShowSelectedEffects.Name = "cbShowSelectedEffects";
			this.cbShowSelectedEffects.Size = new System.Drawing.Size(120, 17);
			this.cbShowSelectedEffects.TabIndex = 0;
			this.cbShowSelectedEffects.Text = "Show only Selected";
			this.cbShowSelectedEffects.UseVisualStyleBackColor = true;
			this.cbShowSelectedEffects.CheckedChanged += new System.EventHandler(this.cbShowEffects_CheckedChanged);
			// 
			// ToolsList
			// 
			this.ToolsList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ToolsList.FormattingEnabled = true;
			this.ToolsList.Location = new System.Drawing.Point(2, 4);
			this.ToolsList.Name = "ToolsList";
			this.ToolsList.Size = new System.Drawing.Size(129, 459);
			this.ToolsList.TabIndex = 0;
			this.ToolsList.SelectedIndexChanged += new System.EventHandler(this.ToolsList_SelectedIndexChanged);
			// 
			// mainPannel
			// 
			this.mainPannel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPannel.Location = new System.Drawing.Point(0, 0);
			this.mainPannel.Name = "mainPannel";
			// 
			// mainPannel.Panel1
			// 
			this.mainPannel.Panel1.Controls.Add(this.ToolsList);
			this.mainPannel.Panel1.Padding = new System.Windows.Forms.Padding(2, 4, 0, 4);
			// 
			// mainPannel.Panel2
			// 
			this.mainPannel.Panel2.Controls.Add(this.pnlVideoEffects);
			this.mainPannel.Panel2.Padding = new System.Windows.Forms.Padding(2, 4, 0, 4);
			this.mainPannel.Size = new System.Drawing.Size(922, 468);
			this.mainPannel.SplitterDistance = 131;
			this.mainPannel.TabIndex = 0;
			// 
			// ToolForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(922, 468);
			this.Controls.Add(this.mainPannel);
			this.Name = "ToolForm";
			this.Text = "Vegas Tools";
			this.pnlVideoEffects.ResumeLayout(false);
			this.pnlVideoEffects.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tsEffectList.ResumeLayout(false);
			this.tsEffectList.PerformLayout();
			this.gbxShowEffectsOf.ResumeLayout(false);
			this.gbxShowEffectsOf.PerformLayout();
			this.mainPannel.Panel1.ResumeLayout(false);
			this.mainPannel.Panel2.ResumeLayout(false);
			this.mainPannel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
