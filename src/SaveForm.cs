/*
 * Confirmation dialog listing unsaved documents, with Yes, No and Cancel buttons that close it
 * with the matching DialogResult. SetItems fills a read-only tree. Documents of the first project
 * found sit under a node named after that project, and all others sit at top level.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelraRio
{
    public class SaveForm : Form
    {
        private IContainer components;
        private Label label1;
        private Button yesBtn;
        private Button noBtn;
        private Button cancelBtn;
        private TreeView unsavedFilesTreeView;

        public SaveForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends to the tree without clearing it. Each label is the tab title, followed by the
        /// path in parentheses when the path is non-empty and differs from the title: title doc.xml
        /// with path /data/doc.xml gives "doc.xml (/data/doc.xml)". Only documents whose Project
        /// equals the one the first loop found go under the root; when no document has a project,
        /// every document is top-level.
        /// </summary>
        public void SetItems(DocumentTabStripItem[] docs)
        {
            //Find the active project
            ProjectInfo pri = null;
            TreeNode rootNode = null;
            DocumentFile doc;
            DocumentTabStripItem item;
            for (int i = 0; i < docs.Length; i++)
            {
                item = docs[i];
                doc = item.Document;
                if (doc.Project != null)
                {
                    pri = doc.Project;
                    rootNode = new TreeNode(doc.Project.ProjectName);
                    unsavedFilesTreeView.Nodes.Add(rootNode);
                    break;
                }
            }

            //Add the files
            string fullText;
            TreeNode currNode;
            for (int i = 0; i < docs.Length; i++)
            {
                item = docs[i];
                doc = item.Document;
                fullText = doc.Path.Length > 0 && item.Title != doc.Path ?
                    string.Format("{0} ({1})", item.Title, doc.Path) :
                    item.Title;

                currNode = new TreeNode(fullText);
                if (pri != null && pri == doc.Project && rootNode != null)
                {
                    rootNode.Nodes.Add(currNode);
                }
                else
                {
                    unsavedFilesTreeView.Nodes.Add(currNode);
                }
            }

            unsavedFilesTreeView.ExpandAll();
        }

        /// <summary>
        /// Cancelling every selection keeps the list display-only.
        /// </summary>
        private void unsavedFilesTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = true;
        }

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
            this.label1 = new System.Windows.Forms.Label();
            this.yesBtn = new System.Windows.Forms.Button();
            this.noBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.unsavedFilesTreeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(183, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Save changes to the following items?";
            // 
            // yesBtn
            // 
            this.yesBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.yesBtn.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.yesBtn.Location = new System.Drawing.Point(167, 245);
            this.yesBtn.Name = "yesBtn";
            this.yesBtn.Size = new System.Drawing.Size(75, 23);
            this.yesBtn.TabIndex = 1;
            this.yesBtn.Text = "Yes";
            this.yesBtn.UseVisualStyleBackColor = true;
            // 
            // noBtn
            // 
            this.noBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.noBtn.DialogResult = System.Windows.Forms.DialogResult.No;
            this.noBtn.Location = new System.Drawing.Point(248, 245);
            this.noBtn.Name = "noBtn";
            this.noBtn.Size = new System.Drawing.Size(75, 23);
            this.noBtn.TabIndex = 2;
            this.noBtn.Text = "No";
            this.noBtn.UseVisualStyleBackColor = true;
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(329, 245);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 3;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // unsavedFilesTreeView
            // 
            this.unsavedFilesTreeView.Location = new System.Drawing.Point(12, 37);
            this.unsavedFilesTreeView.Name = "unsavedFilesTreeView";
            this.unsavedFilesTreeView.ShowLines = false;
            this.unsavedFilesTreeView.ShowPlusMinus = false;
            this.unsavedFilesTreeView.ShowRootLines = false;
            this.unsavedFilesTreeView.Size = new System.Drawing.Size(392, 202);
            this.unsavedFilesTreeView.TabIndex = 5;
            this.unsavedFilesTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.unsavedFilesTreeView_BeforeSelect);
            // 
            // SaveForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 280);
            this.Controls.Add(this.unsavedFilesTreeView);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.noBtn);
            this.Controls.Add(this.yesBtn);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save items";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
