namespace SelraRio
{
    partial class PropertiesExplorer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesExplorer));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.propViewer = new PropViewer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.msdnImageButton = new ImageButton();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblDescName = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msdnImageButton)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.propViewer);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new System.Drawing.Size(284, 264);
            this.splitContainer1.SplitterDistance = 191;
            this.splitContainer1.TabIndex = 3;
            // 
            // propViewer
            // 
            this.propViewer.AspVersion = "";
            this.propViewer.AutoScroll = true;
            this.propViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.propViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propViewer.Location = new System.Drawing.Point(0, 0);
            this.propViewer.Margin = new System.Windows.Forms.Padding(1);
            this.propViewer.Name = "propViewer";
            this.propViewer.Size = new System.Drawing.Size(284, 191);
            this.propViewer.TabIndex = 2;
            this.propViewer.Url = "";
            this.propViewer.ControlLostFocus += new System.EventHandler(this.propViewer_ControlLostFocus);
            this.propViewer.AttributeChanged += new AttributeChangedEventHandler(this.propViewer_AttributeChanged);
            this.propViewer.ControlGotFocus += new System.EventHandler(this.propViewer_ControlGotFocus);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.msdnImageButton);
            this.panel1.Controls.Add(this.lblDescription);
            this.panel1.Controls.Add(this.lblDescName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(284, 69);
            this.panel1.TabIndex = 2;
            // 
            // msdnImageButton
            // 
            this.msdnImageButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.msdnImageButton.Image = ((System.Drawing.Image)(resources.GetObject("msdnImageButton.Image")));
            this.msdnImageButton.Location = new System.Drawing.Point(245, 55);
            this.msdnImageButton.Name = "msdnImageButton";
            this.msdnImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("msdnImageButton.OverImage")));
            this.msdnImageButton.Size = new System.Drawing.Size(35, 10);
            this.msdnImageButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.msdnImageButton.TabIndex = 8;
            this.msdnImageButton.TabStop = false;
            this.msdnImageButton.Url = null;
            this.msdnImageButton.Visible = false;
            this.msdnImageButton.Click += new System.EventHandler(this.msdnImageButton_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoEllipsis = true;
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescription.Location = new System.Drawing.Point(0, 13);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(282, 54);
            this.lblDescription.TabIndex = 1;
            // 
            // lblDescName
            // 
            this.lblDescName.AutoEllipsis = true;
            this.lblDescName.AutoSize = true;
            this.lblDescName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDescName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDescName.Location = new System.Drawing.Point(0, 0);
            this.lblDescName.Name = "lblDescName";
            this.lblDescName.Size = new System.Drawing.Size(0, 13);
            this.lblDescName.TabIndex = 0;
            // 
            // PropertiesExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.Controls.Add(this.splitContainer1);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Float
                | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft
                | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight
                | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop
                | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PropertiesExplorer";
            this.TabText = "Properties Explorer";
            this.Text = "Properties Explorer";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msdnImageButton)).EndInit();
            this.ResumeLayout(false);

        }

        private PropViewer propViewer;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblDescName;
        private System.Windows.Forms.Panel panel1;
        private ImageButton msdnImageButton;
    }
}
