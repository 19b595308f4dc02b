/*
 * Modal confirmation dialog shown before a preset VideoWall replaces the current one. Yes closes
 * it with DialogResult.OK and No closes it with DialogResult.No.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace VegasTools
{
    public class ConfirmBuildPreset : Form
    {
        private IContainer components;

        public ConfirmBuildPreset()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.btnVwBuildPresetYes = new System.Windows.Forms.Button();
            this.btnVwBuildPresetNo = new System.Windows.Forms.Button();
            this.cbVwConfirmBuildPreset = new System.Windows.Forms.CheckBox();
            this.lblVwConfirmText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnVwBuildPresetYes
            // 
            this.btnVwBuildPresetYes.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnVwBuildPresetYes.Location = new System.Drawing.Point(234, 71);
            this.btnVwBuildPresetYes.Name = "btnVwBuildPresetYes";
            this.btnVwBuildPresetYes.Size = new System.Drawing.Size(75, 23);
            this.btnVwBuildPresetYes.TabIndex = 2;
            this.btnVwBuildPresetYes.Text = "Yes";
            this.btnVwBuildPresetYes.UseVisualStyleBackColor = true;
            // 
            // btnVwBuildPresetNo
            // 
            this.btnVwBuildPresetNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnVwBuildPresetNo.Location = new System.Drawing.Point(315, 71);
            this.btnVwBuildPresetNo.Name = "btnVwBuildPresetNo";
            this.btnVwBuildPresetNo.Size = new System.Drawing.Size(75, 23);
            this.btnVwBuildPresetNo.TabIndex = 3;
            this.btnVwBuildPresetNo.Text = "No";
            this.btnVwBuildPresetNo.UseVisualStyleBackColor = true;
            // 
            // cbVwConfirmBuildPreset
            // 
            this.cbVwConfirmBuildPreset.AutoSize = true;
            this.cbVwConfirmBuildPreset.Location = new System.Drawing.Point(12, 75);
            this.cbVwConfirmBuildPreset.Name = "cbVwConfirmBuildPreset";
            this.cbVwConfirmBuildPreset.Size = new System.Drawing.Size(100, 17);
            this.cbVwConfirmBuildPreset.TabIndex = 1;
            this.cbVwConfirmBuildPreset.Text = "Don\'t ask again";
            this.cbVwConfirmBuildPreset.UseVisualStyleBackColor = true;
            // 
            // lblVwConfirmText
            // 
            this.lblVwConfirmText.Location = new System.Drawing.Point(12, 9);
            this.lblVwConfirmText.Name = "lblVwConfirmText";
            this.lblVwConfirmText.Size = new System.Drawing.Size(376, 45);
            this.lblVwConfirmText.TabIndex = 4;
            this.lblVwConfirmText.Text = "Your current VideoWall will be removed. Are you sure you want to build this prese" +
                "t VideoWall?";
            this.lblVwConfirmText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ConfirmBuildPreset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 102);
            this.Controls.Add(this.lblVwConfirmText);
            this.Controls.Add(this.cbVwConfirmBuildPreset);
            this.Controls.Add(this.btnVwBuildPresetNo);
            this.Controls.Add(this.btnVwBuildPresetYes);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmBuildPreset";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Confirm Build Preset";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button btnVwBuildPresetYes;
        private Button btnVwBuildPresetNo;
        /// <summary>
        /// Internal so the caller can read Checked after ShowDialog returns, getting the "Don't ask
        /// again" choice.
        /// </summary>
        internal CheckBox cbVwConfirmBuildPreset;
        private Label lblVwConfirmText;
    }
}
