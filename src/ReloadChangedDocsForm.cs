/*
 * The caller assigns ChangedDocuments before ShowDialog; each button closes the fixed-size dialog
 * through its own DialogResult.
 */
using System.Windows.Forms;

namespace SelraRio
{
	/// <summary>
	/// Asks whether the open documents whose files were changed on disk should be read again.
	/// ShowDialog returns Yes to reload them and No to keep the text in the editor.
	/// </summary>
	public class ReloadChangedDocsForm : Form
	{
		#region Fields ( 4 )

		private Label label1;
		private ListBox changedFilesListBox;
		private Button yesBtn;
		private Button noBtn;

		#endregion Fields

		#region Constructors ( 1 )

		public ReloadChangedDocsForm()
		{
			InitializeComponent();
		}

		#endregion Constructors

		#region Properties ( 1 )

		/// <summary>
		/// Lists the path of each document.
		/// </summary>
		public DocumentFile[] ChangedDocuments
		{
			// Clears the list first, so a second assignment replaces it; there is no getter, and
			// the list box allows no selection.
			set
			{
				changedFilesListBox.Items.Clear();
				foreach (DocumentFile doc in value)
				{
					changedFilesListBox.Items.Add(doc.Path);
				}
			}
		}

		#endregion Properties

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.changedFilesListBox = new System.Windows.Forms.ListBox();
			this.yesBtn = new System.Windows.Forms.Button();
			this.noBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(300, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "These files have been changed outside the editor. Reload them?";
			// 
			// changedFilesListBox
			// 
			this.changedFilesListBox.HorizontalScrollbar = true;
			this.changedFilesListBox.Location = new System.Drawing.Point(12, 37);
			this.changedFilesListBox.Name = "changedFilesListBox";
			this.changedFilesListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.changedFilesListBox.Size = new System.Drawing.Size(392, 199);
			this.changedFilesListBox.TabIndex = 1;
			// 
			// yesBtn
			// 
			this.yesBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.yesBtn.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.yesBtn.Location = new System.Drawing.Point(248, 245);
			this.yesBtn.Name = "yesBtn";
			this.yesBtn.Size = new System.Drawing.Size(75, 23);
			this.yesBtn.TabIndex = 2;
			this.yesBtn.Text = "Yes";
			this.yesBtn.UseVisualStyleBackColor = true;
			// 
			// noBtn
			// 
			this.noBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.noBtn.DialogResult = System.Windows.Forms.DialogResult.No;
			this.noBtn.Location = new System.Drawing.Point(329, 245);
			this.noBtn.Name = "noBtn";
			this.noBtn.Size = new System.Drawing.Size(75, 23);
			this.noBtn.TabIndex = 3;
			this.noBtn.Text = "No";
			this.noBtn.UseVisualStyleBackColor = true;
			// 
			// ReloadChangedDocsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(416, 280);
			this.Controls.Add(this.noBtn);
			this.Controls.Add(this.yesBtn);
			this.Controls.Add(this.changedFilesListBox);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReloadChangedDocsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Files changed";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
