/*
 * A dockable panel that pairs a property viewer with a description area. Focus changes in the
 * viewer fill in or clear the name, the text and the help button. Attribute changes are raised
 * again to this panel's own subscribers. Clicking the button opens its stored url appended to a
 * fixed base address.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Resources;

namespace SelraRio
{
    public partial class PropertiesExplorer : DockContent
    {
        const string URL = "http://msdn.microsoft.com/en-us/library/";

        public PropViewer PropViewer { get {return propViewer; } }

        public event AttributeChangedEventHandler AttributeChanged;

        protected virtual void OnAttributeChanged(AttributeChangedEventArgs e)
        {
            if (AttributeChanged != null)
                AttributeChanged(this, e);
        }


        public PropertiesExplorer()
        {
            InitializeComponent();
        }

        public void SetDescription(string name, string text, string url)
        {
            this.lblDescName.Text = name;
            this.lblDescription.Text = text;

            this.msdnImageButton.Url = url;
            // Only an empty url hides the button; the lost-focus handler passes empty strings to
            // clear everything.
            this.msdnImageButton.Visible = (url != "");
        }
        
        void propViewer_ControlGotFocus(object sender, System.EventArgs e)
        {           
            SetDescription(this.propViewer.SelectedPropertyName,
                           this.propViewer.SelectedPropertyDescription,
                           this.propViewer.Url);
 
        }

        void propViewer_ControlLostFocus(object sender, System.EventArgs e)
        {
            SetDescription("","","");
        }

        private void propViewer_AttributeChanged(object sender, AttributeChangedEventArgs e)
        {
            // Raised again with this panel as sender, so subscribers need not know the inner
            // viewer.
            OnAttributeChanged(e);
        }


        private void FollowLink(string url)
        {
            try
            {
                Process.Start(URL + url);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                // Only a Win32Exception with this error code shows its message; other such
                // exceptions are swallowed silently, and other exception types propagate.
                if (noBrowser.ErrorCode == -2147467259)
                    MessageBox.Show(noBrowser.Message);
            }               
        }

        private void msdnImageButton_Click(object sender, EventArgs e)
        {
            FollowLink(this.msdnImageButton.Url);
        }


    }
}
