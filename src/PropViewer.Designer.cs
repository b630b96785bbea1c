namespace SelraRio
{
    partial class PropViewer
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
            this.propVSplitContainer = new System.Windows.Forms.SplitContainer();
            this.propVSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // propVSplitContainer
            // 
            this.propVSplitContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.propVSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.propVSplitContainer.Name = "propVSplitContainer";
            this.propVSplitContainer.Size = new System.Drawing.Size(133, 146);
            this.propVSplitContainer.SplitterDistance = 60;
            this.propVSplitContainer.TabIndex = 0;
            // 
            // PropViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.propVSplitContainer);
            this.Name = "PropViewer";
            this.Size = new System.Drawing.Size(133, 195);
            this.propVSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer propVSplitContainer;
    }
}
