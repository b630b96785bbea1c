namespace SelraRio
{
    partial class DetailsView
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.nudDays = new System.Windows.Forms.NumericUpDown();
            this.nudHours = new System.Windows.Forms.NumericUpDown();
            this.nudMinutes = new System.Windows.Forms.NumericUpDown();
            this.nudSeconds = new System.Windows.Forms.NumericUpDown();
            this.nudMilliseconds = new System.Windows.Forms.NumericUpDown();
            this.lblDays = new System.Windows.Forms.Label();
            this.lblHours = new System.Windows.Forms.Label();
            this.lblMibutes = new System.Windows.Forms.Label();
            this.lblSeconds = new System.Windows.Forms.Label();
            this.lblMilliseconds = new System.Windows.Forms.Label();
            this.btnHash = new System.Windows.Forms.Button();
            this.tboxHash = new System.Windows.Forms.TextBox();
            this.rbuttMD5 = new System.Windows.Forms.RadioButton();
            this.rbuttSHA1 = new System.Windows.Forms.RadioButton();
            this.lblText = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMilliseconds)).BeginInit();
            this.SuspendLayout();
            // 
            // nudDays
            // 
            this.nudDays.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudDays.Location = new System.Drawing.Point(83, 4);
            this.nudDays.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.nudDays.Name = "nudDays";
            this.nudDays.Size = new System.Drawing.Size(109, 20);
            this.nudDays.TabIndex = 0;
            this.nudDays.Visible = false;
            this.nudDays.ValueChanged += new System.EventHandler(this.numericUD_ValueChanged);
            // 
            // nudHours
            // 
            this.nudHours.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudHours.Location = new System.Drawing.Point(83, 26);
            this.nudHours.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.nudHours.Name = "nudHours";
            this.nudHours.Size = new System.Drawing.Size(109, 20);
            this.nudHours.TabIndex = 1;
            this.nudHours.Visible = false;
            this.nudHours.ValueChanged += new System.EventHandler(this.numericUD_ValueChanged);
            // 
            // nudMinutes
            // 
            this.nudMinutes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudMinutes.Location = new System.Drawing.Point(83, 48);
            this.nudMinutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.nudMinutes.Name = "nudMinutes";
            this.nudMinutes.Size = new System.Drawing.Size(109, 20);
            this.nudMinutes.TabIndex = 2;
            this.nudMinutes.Visible = false;
            this.nudMinutes.ValueChanged += new System.EventHandler(this.numericUD_ValueChanged);
            // 
            // nudSeconds
            // 
            this.nudSeconds.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudSeconds.Location = new System.Drawing.Point(83, 70);
            this.nudSeconds.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.nudSeconds.Name = "nudSeconds";
            this.nudSeconds.Size = new System.Drawing.Size(109, 20);
            this.nudSeconds.TabIndex = 3;
            this.nudSeconds.Visible = false;
            this.nudSeconds.ValueChanged += new System.EventHandler(this.numericUD_ValueChanged);
            // 
            // nudMilliseconds
            // 
            this.nudMilliseconds.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudMilliseconds.Location = new System.Drawing.Point(83, 92);
            this.nudMilliseconds.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudMilliseconds.Name = "nudMilliseconds";
            this.nudMilliseconds.Size = new System.Drawing.Size(109, 20);
            this.nudMilliseconds.TabIndex = 4;
            this.nudMilliseconds.Visible = false;
            this.nudMilliseconds.ValueChanged += new System.EventHandler(this.numericUD_ValueChanged);
            // 
            // lblDays
            // 
            this.lblDays.AutoSize = true;
            this.lblDays.Location = new System.Drawing.Point(0, 6);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(31, 13);
            this.lblDays.TabIndex = 5;
            this.lblDays.Text = "Days";
            this.lblDays.Visible = false;
            // 
            // lblHours
            // 
            this.lblHours.AutoSize = true;
            this.lblHours.Location = new System.Drawing.Point(0, 28);
            this.lblHours.Name = "lblHours";
            this.lblHours.Size = new System.Drawing.Size(35, 13);
            this.lblHours.TabIndex = 6;
            this.lblHours.Text = "Hours";
            this.lblHours.Visible = false;
            // 
            // lblMibutes
            // 
            this.lblMibutes.AutoSize = true;
            this.lblMibutes.Location = new System.Drawing.Point(0, 50);
            this.lblMibutes.Name = "lblMibutes";
            this.lblMibutes.Size = new System.Drawing.Size(44, 13);
            this.lblMibutes.TabIndex = 7;
            this.lblMibutes.Text = "Minutes";
            this.lblMibutes.Visible = false;
            // 
            // lblSeconds
            // 
            this.lblSeconds.AutoSize = true;
            this.lblSeconds.Location = new System.Drawing.Point(0, 72);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Size = new System.Drawing.Size(49, 13);
            this.lblSeconds.TabIndex = 8;
            this.lblSeconds.Text = "Seconds";
            this.lblSeconds.Visible = false;
            // 
            // lblMilliseconds
            // 
            this.lblMilliseconds.AutoSize = true;
            this.lblMilliseconds.Location = new System.Drawing.Point(0, 94);
            this.lblMilliseconds.Name = "lblMilliseconds";
            this.lblMilliseconds.Size = new System.Drawing.Size(64, 13);
            this.lblMilliseconds.TabIndex = 9;
            this.lblMilliseconds.Text = "Milliseconds";
            this.lblMilliseconds.Visible = false;
            // 
            // btnHash
            // 
            this.btnHash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHash.Location = new System.Drawing.Point(117, 48);
            this.btnHash.Name = "btnHash";
            this.btnHash.Size = new System.Drawing.Size(75, 23);
            this.btnHash.TabIndex = 10;
            this.btnHash.Text = "Hash";
            this.btnHash.UseVisualStyleBackColor = true;
            this.btnHash.Visible = false;
            this.btnHash.Click += new System.EventHandler(this.btnHash_Click);
            // 
            // tboxHash
            // 
            this.tboxHash.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tboxHash.Location = new System.Drawing.Point(45, 25);
            this.tboxHash.Name = "tboxHash";
            this.tboxHash.Size = new System.Drawing.Size(147, 20);
            this.tboxHash.TabIndex = 11;
            this.tboxHash.Visible = false;
            // 
            // rbuttMD5
            // 
            this.rbuttMD5.AutoSize = true;
            this.rbuttMD5.Checked = true;
            this.rbuttMD5.Location = new System.Drawing.Point(3, 4);
            this.rbuttMD5.Name = "rbuttMD5";
            this.rbuttMD5.Size = new System.Drawing.Size(48, 17);
            this.rbuttMD5.TabIndex = 12;
            this.rbuttMD5.TabStop = true;
            this.rbuttMD5.Text = "MD5";
            this.rbuttMD5.UseVisualStyleBackColor = true;
            this.rbuttMD5.Visible = false;
            // 
            // rbuttSHA1
            // 
            this.rbuttSHA1.AutoSize = true;
            this.rbuttSHA1.Location = new System.Drawing.Point(83, 4);
            this.rbuttSHA1.Name = "rbuttSHA1";
            this.rbuttSHA1.Size = new System.Drawing.Size(53, 17);
            this.rbuttSHA1.TabIndex = 13;
            this.rbuttSHA1.Text = "SHA1";
            this.rbuttSHA1.UseVisualStyleBackColor = true;
            this.rbuttSHA1.Visible = false;
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Location = new System.Drawing.Point(0, 28);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(28, 13);
            this.lblText.TabIndex = 14;
            this.lblText.Text = "Text";
            this.lblText.Visible = false;
            // 
            // DetailsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.rbuttSHA1);
            this.Controls.Add(this.rbuttMD5);
            this.Controls.Add(this.tboxHash);
            this.Controls.Add(this.btnHash);
            this.Controls.Add(this.lblMilliseconds);
            this.Controls.Add(this.lblSeconds);
            this.Controls.Add(this.lblMibutes);
            this.Controls.Add(this.lblHours);
            this.Controls.Add(this.lblDays);
            this.Controls.Add(this.nudMilliseconds);
            this.Controls.Add(this.nudSeconds);
            this.Controls.Add(this.nudMinutes);
            this.Controls.Add(this.nudHours);
            this.Controls.Add(this.nudDays);
            this.DoubleBuffered = true;
            this.Name = "DetailsView";
            this.Size = new System.Drawing.Size(197, 115);
            ((System.ComponentModel.ISupportInitialize)(this.nudDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMilliseconds)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.NumericUpDown nudDays;
        private System.Windows.Forms.NumericUpDown nudHours;
        private System.Windows.Forms.NumericUpDown nudMinutes;
        private System.Windows.Forms.NumericUpDown nudSeconds;
        private System.Windows.Forms.NumericUpDown nudMilliseconds;
        private System.Windows.Forms.Label lblDays;
        private System.Windows.Forms.Label lblHours;
        private System.Windows.Forms.Label lblMibutes;
        private System.Windows.Forms.Label lblSeconds;
        private System.Windows.Forms.Label lblMilliseconds;
        private System.Windows.Forms.Button btnHash;
        private System.Windows.Forms.TextBox tboxHash;
        private System.Windows.Forms.RadioButton rbuttMD5;
        private System.Windows.Forms.RadioButton rbuttSHA1;
        private System.Windows.Forms.Label lblText;
    }
}
