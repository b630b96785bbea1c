/*
 * Checks for a newer release and fetches it along one of two paths. When the application is
 * network-deployed through ClickOnce, ApplicationDeployment checks for the update and applies it
 * in place. Otherwise a WebClient reads a remote XML version file, compares its version with the
 * running assembly and, on request, downloads a zip to a path the user picks. Both paths are
 * asynchronous: the Shown handler starts the check, and callbacks turn each outcome into label
 * text through UpdateAvailable, NoUpdateFound or ErrorOccured. Close and Cancel share one spot,
 * SwitchButtons shows exactly one of them, and CancelTransfer stops whichever transfer is active.
 */
using System;
using System.Text;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using System.Net;
using System.ComponentModel;
using System.Deployment.Application;

namespace SelraRio
{
    /// <summary>
    /// Represents the SelraRio update form.
    /// </summary>
    public class UpdateForm : Form
    {
        // XpathS to locate the version numbers
        private const string PAD_FILE = "http://www.updates.example/pad_file.xml";
        /// <summary>
        /// Archive saved to the user's chosen path when the application is not network-deployed.
        /// </summary>
        private const string SETUP_FILE = "http://www.updates.example/selrario.zip";
        /// <summary>
        /// These paths are relative to the document node, so their first step matches the root
        /// element.
        /// </summary>
        private const string VER_XPATH = @"XML_DIZ_INFO/Program_Info/Program_Version";
        private const string MONTH_XPATH = @"XML_DIZ_INFO/Program_Info/Program_Release_Month";
        private const string DAY_XPATH = @"XML_DIZ_INFO/Program_Info/Program_Release_Day";
        private const string YEAR_XPATH = @"XML_DIZ_INFO/Program_Info/Program_Release_Year";
        private const string UPDATE_SIZE = @"XML_DIZ_INFO/Program_Info/File_Info/File_Size_Bytes";
        private const bool IS_BETA = false;

        #region Member variables

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label downloadStatus;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Label lblBig;
        private System.Windows.Forms.Label newReleaseInfo;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Major.Minor.Build of the running assembly, used only for display.
        /// </summary>
        private Version m_CurrentVersion;
        /// <summary>
        /// Holds the most recent client, so once the download client replaces the check client,
        /// CancelTransfer acts on the download.
        /// </summary>
        private WebClient m_WebClient;
        /// <summary>
        /// Set only when a network-deployed check starts; Dispose uses it to detach the handlers.
        /// </summary>
        private ApplicationDeployment m_AppDeployment;

        #endregion

        #region Disposal and designer code
        /// <summary>
        /// The -= lines remove the earlier subscriptions because delegates compare equal when their
        /// target and method match.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
                if (m_AppDeployment != null)
                {
                    m_AppDeployment.CheckForUpdateCompleted -= new CheckForUpdateCompletedEventHandler(ad_CheckForUpdateCompleted);
                    m_AppDeployment.UpdateCompleted -= new AsyncCompletedEventHandler(ad_UpdateCompleted);
                    m_AppDeployment.UpdateProgressChanged -= new DeploymentProgressChangedEventHandler(ad_UpdateProgressChanged);
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.downloadStatus = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnDownload = new System.Windows.Forms.Button();
            this.lblBig = new System.Windows.Forms.Label();
            this.newReleaseInfo = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // downloadStatus
            // 
            this.downloadStatus.AutoSize = true;
            this.downloadStatus.Location = new System.Drawing.Point(12, 188);
            this.downloadStatus.Name = "downloadStatus";
            this.downloadStatus.Size = new System.Drawing.Size(35, 13);
            this.downloadStatus.TabIndex = 0;
            this.downloadStatus.Text = "label1";
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 43);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(274, 123);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.Text = "Please wait while the application checks for a new version.";
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(181, 85);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(105, 23);
            this.btnDownload.TabIndex = 4;
            this.btnDownload.Text = "Download Update";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Visible = false;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // lblBig
            // 
            this.lblBig.AutoSize = true;
            this.lblBig.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblBig.Location = new System.Drawing.Point(12, 9);
            this.lblBig.Name = "lblBig";
            this.lblBig.Size = new System.Drawing.Size(142, 15);
            this.lblBig.TabIndex = 5;
            this.lblBig.Text = "Checking for updates";
            // 
            // newReleaseInfo
            // 
            this.newReleaseInfo.AutoSize = true;
            this.newReleaseInfo.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.newReleaseInfo.Location = new System.Drawing.Point(12, 85);
            this.newReleaseInfo.Name = "newReleaseInfo";
            this.newReleaseInfo.Size = new System.Drawing.Size(49, 14);
            this.newReleaseInfo.TabIndex = 6;
            this.newReleaseInfo.Text = "label1";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "zip";
            this.saveFileDialog1.FileName = "selrario";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 169);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(100, 13);
            this.progressBar1.Step = 1;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 7;
            this.progressBar1.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(211, 178);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(211, 178);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // UpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(298, 213);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.newReleaseInfo);
            this.Controls.Add(this.lblBig);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.downloadStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "UpdateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update SelraRio";
            this.Shown += new System.EventHandler(this.UpdateForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpdateForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #endregion

        #region Construction
        public UpdateForm()
        {
            InitializeComponent();

            downloadStatus.Text = String.Empty;
            newReleaseInfo.Text = String.Empty;

            Version myVersion = Assembly.GetExecutingAssembly().GetName().Version;
            // Dropping the revision means the "Your version" text shows 2.1.5 for an assembly
            // version of 2.1.5.0.
            m_CurrentVersion = new Version(myVersion.Major, myVersion.Minor, myVersion.Build);
        }
        #endregion


        /// <summary>
        /// Refresh paints the form first, so the waiting text is visible while the check starts.
        /// </summary>
        private void UpdateForm_Shown(object sender, System.EventArgs e)
        {
            Refresh();
            CheckForUpdates();
        }

        #region Event handlers

        /// <summary>
        /// Shows Cancel while the check runs. The result arrives in ad_CheckForUpdateCompleted or
        /// in clientCheck_OpenReadCompleted, while an exception thrown when starting the request is
        /// reported at once through ErrorOccured.
        /// </summary>
        public void CheckForUpdates()
        {
            SwitchButtons(false);

            try
            {
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    m_AppDeployment = ApplicationDeployment.CurrentDeployment;
                    m_AppDeployment.CheckForUpdateCompleted +=
                        new CheckForUpdateCompletedEventHandler(ad_CheckForUpdateCompleted);
                    m_AppDeployment.CheckForUpdateAsync();
                }
                else
                {
                    m_WebClient = new WebClient();
                    // The user-agent carries the assembly name and its full four-part version.
                    m_WebClient.Headers.Add("user-agent", String.Format("{0} {1}",
                        Assembly.GetExecutingAssembly().GetName().Name,
                        Assembly.GetExecutingAssembly().GetName().Version.ToString()));
                    m_WebClient.OpenReadCompleted +=
                        new OpenReadCompletedEventHandler(clientCheck_OpenReadCompleted);
                    
                    m_WebClient.OpenReadAsync(new Uri(PAD_FILE));
                }
            }
            catch (Exception e)
            {
                ErrorOccured( e.Message );
            }
        }

        /// <summary>
        /// In ClickOnce mode the update is applied in place. Otherwise the user picks a target file
        /// first, and closing that dialog without OK leaves the form unchanged.
        /// </summary>
        private void btnDownload_Click(object sender, System.EventArgs e)
        {
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                btnDownload.Enabled = false;
                progressBar1.Visible = true;
                SwitchButtons(false);

                // Progress and completion come back through ad_UpdateProgressChanged and
                // ad_UpdateCompleted.
                ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
                ad.UpdateCompleted +=
                    new System.ComponentModel.AsyncCompletedEventHandler(ad_UpdateCompleted);
                ad.UpdateProgressChanged +=
                    new DeploymentProgressChangedEventHandler(ad_UpdateProgressChanged);
                ad.UpdateAsync();
            }
            else
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    btnDownload.Enabled = false;
                    // A fresh client replaces the check client, so CancelTransfer now cancels this
                    // download.
                    m_WebClient = new WebClient();
                    m_WebClient.Headers.Add("user-agent", String.Format("{0} {1}",
                        Assembly.GetExecutingAssembly().GetName().Name,
                        Assembly.GetExecutingAssembly().GetName().Version.ToString()));

                    progressBar1.Visible = true;
                    SwitchButtons(false);

                    m_WebClient.DownloadFileCompleted +=
                        new AsyncCompletedEventHandler(clientFile_DownloadFileCompleted);
                    m_WebClient.DownloadProgressChanged +=
                        new DownloadProgressChangedEventHandler(clientFile_DownloadProgressChanged);
                    m_WebClient.DownloadFileAsync(new Uri(SETUP_FILE), saveFileDialog1.FileName);
                }
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            CancelTransfer();
            Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            CancelTransfer();
        }

        /// <summary>
        /// Closing the form by any means cancels a running transfer. After btnClose_Click this runs
        /// a second time and repeats the same cancel calls.
        /// </summary>
        private void UpdateForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            CancelTransfer();
        }

        /// <summary>
        /// The WebClient branch runs whenever a client exists. In ClickOnce mode no client is
        /// created, so the deployment branch runs and cancels both the check and any update. Either
        /// way Close comes back and the download button is hidden.
        /// </summary>
        private void CancelTransfer()
        {
            if (m_WebClient != null)
            {
                m_WebClient.CancelAsync();
                SwitchButtons(true);
                btnDownload.Visible = false;
            }
            else if (m_AppDeployment != null)
            {
                m_AppDeployment.CheckForUpdateAsyncCancel();
                m_AppDeployment.UpdateAsyncCancel();
                SwitchButtons(true);
                btnDownload.Visible = false;
            }
        }

        #endregion

        #region Other code

        /// <summary>
        /// Skips the update when the total is zero or less, since WebClient reports a negative
        /// total when the length is unknown. For 51200 of 204800 bytes the text reads "50 KB of 200
        /// KB" and the bar, on its default 0 to 100 range, shows 25. Multiplying before dividing
        /// keeps the percentage from truncating to 0.
        /// </summary>
        private void ProgressChanged(long completed, long total)
        {
            if (total > 0)
            {
                downloadStatus.Text = String.Format("{0:D} KB of {1:D} KB downloaded",
                    completed / 1024, total / 1024);
                progressBar1.Value = (int)(completed * 100 / total);
                progressBar1.Update();
            }
        }

        /// <summary>
        /// Both buttons sit at the same location, so only the one shown here is visible.
        /// </summary>
        private void SwitchButtons(bool CloseVisible)
        {
            btnClose.Visible = CloseVisible;
            btnCancel.Visible = !CloseVisible;
        }

        /// <summary>
        /// Shows Close and hides the progress bar and download status, which leaves the form in a
        /// final error state.
        /// </summary>
        private void ErrorOccured(string message)
        {
            lblBig.Text = "Error";
            lblStatus.Text = "An error occurred while downloading the data." +
                "\nReason:\n" + message;
            SwitchButtons(true);
            newReleaseInfo.Text = String.Empty;
            progressBar1.Visible = false;
            downloadStatus.Visible = false;
        }

        /// <summary>
        /// A null date leaves out the release date line, and a size of 0 or less leaves out the
        /// size line. Size is shown in whole kilobytes, so 1536000 bytes reads as 1500 KB.
        /// </summary>
        private void UpdateAvailable(string newVersion, DateTime? publishDate, long size)
        {
            SwitchButtons(true);
            btnDownload.Visible = true;
            btnDownload.Enabled = true;
            lblBig.Text = "New version found";
            lblStatus.Text = "A new version was found. Do you want to download the update now?";
            StringBuilder sb = new StringBuilder();
            sb.Append(
                String.Format("Your version: {0} \nNew version: {1}", m_CurrentVersion, newVersion));
            if (publishDate != null && publishDate.HasValue)
            {
                sb.Append("\n\nRelease date: ");
                sb.Append(publishDate.Value.ToShortDateString());
            }
            if (size > 0)
            {
                sb.Append("\nDownload size: ");
                sb.Append((size / 1024).ToString());
                sb.Append(" KB");
            }
            newReleaseInfo.Text = sb.ToString();
        }

        private void NoUpdateFound()
        {
            lblBig.Text = "No new version was found";
            lblStatus.Text = "You are using the latest version of SelraRio.";
            newReleaseInfo.Text = String.Empty;
            SwitchButtons(true);
        }

        #endregion

        #region WebClient callbacks

        /// <summary>
        /// Error is checked first because reading Result on a failed or cancelled operation throws.
        /// Parsing failures, including a malformed version string, end in the catch and
        /// ErrorOccured, and the finally closes the response stream on every path inside the try.
        /// </summary>
        private void clientCheck_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ErrorOccured( e.Error.Message );
            }
            else if (e.Cancelled)
            {
                lblBig.Text = "Cancelled";
            }
            else
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, the loader fetches no external resources that the document
                    // refers to.
                    doc.XmlResolver = null;
                    doc.Load( e.Result );
                    
                    // A missing version element is reported as an error rather than as "no
                    // update".
                    XmlElement el = (doc.SelectSingleNode(VER_XPATH) as XmlElement);
                    if (el != null)
                    {
                        Version netVersion = new Version(el.InnerText);
                        // Compared with all four parts of the running version, so a PAD version
                        // 1.0.0.0 is not newer than the 1.0.0 shown.
                        if (netVersion > Assembly.GetExecutingAssembly().GetName().Version)
                        {
                            XmlElement monthEl = (doc.SelectSingleNode(MONTH_XPATH) as XmlElement);
                            XmlElement dayEl = (doc.SelectSingleNode(DAY_XPATH) as XmlElement);
                            XmlElement yearEl = (doc.SelectSingleNode(YEAR_XPATH) as XmlElement);
                            XmlElement sizeEl = (doc.SelectSingleNode(UPDATE_SIZE) as XmlElement);

                            DateTime? publishDate = null;
                            // All three parts are needed. A missing part, an unparsable number or
                            // an impossible date leaves publishDate null, and the date line is
                            // then simply left out.
                            if (monthEl != null && dayEl != null && yearEl != null)
                            {
                                try
                                {
                                    publishDate = new DateTime(
                                        int.Parse(yearEl.InnerText), int.Parse(monthEl.InnerText), int.Parse(dayEl.InnerText));
                                }
                                catch
                                {
                                }
                            }
                            // TryParse leaves 0 on failure, which UpdateAvailable treats as an
                            // unknown size.
                            long size = 0;
                            if (sizeEl != null)
                                long.TryParse(sizeEl.InnerText, out size);

                            UpdateAvailable(netVersion.ToString(), publishDate, size);
                        }
                        else
                        {
                            NoUpdateFound();
                        }
                    }
                    else
                    {
                        ErrorOccured("The version file names no version.");
                    }
                }
                catch (Exception ex)
                {
                    ErrorOccured( ex.Message );
                }
                finally
                {
                    e.Result.Close();
                }
            }
        }

        /// <summary>
        /// WebClient progress goes through the shared ProgressChanged.
        /// </summary>
        private void clientFile_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            ProgressChanged(e.BytesReceived, e.TotalBytesToReceive);
        }

        /// <summary>
        /// The progress controls are hidden whatever the outcome. An error is reported before a
        /// cancellation is considered.
        /// </summary>
        private void clientFile_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            newReleaseInfo.Text = String.Empty;
            progressBar1.Visible = false;
            downloadStatus.Visible = false;

            if (e.Error != null)
            {
                ErrorOccured(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                lblBig.Text = "Cancelled";
            }
            else
            {
                lblBig.Text = "Finished";
                lblStatus.Text = "The file has been downloaded. Please save your work, close the application and run the installer from the file.";
            }

            SwitchButtons(true);
        }

        #endregion

        #region ApplicationDeployment callbacks

        /// <summary>
        /// ClickOnce gives no release date here, so null is passed and only the version and size
        /// are shown.
        /// </summary>
        private void ad_CheckForUpdateCompleted(object sender, CheckForUpdateCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ErrorOccured(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                lblBig.Text = "The update was cancelled.";
            }
            else if (e.UpdateAvailable)
            {
                UpdateAvailable(e.AvailableVersion.ToString(), null, e.UpdateSizeBytes);
            }
            else
            {
                NoUpdateFound();
            }
        }

        private void ad_UpdateProgressChanged(object sender, DeploymentProgressChangedEventArgs e)
        {
            ProgressChanged(e.BytesCompleted, e.BytesTotal);
        }

        /// <summary>
        /// Unlike the WebClient path, cancellation is checked before errors here. ErrorOccured
        /// switches the buttons itself, and the success branch does so explicitly.
        /// </summary>
        private void ad_UpdateCompleted(object sender, AsyncCompletedEventArgs e)
        {
            newReleaseInfo.Text = String.Empty;
            progressBar1.Visible = false;
            downloadStatus.Visible = false;

            if (e.Cancelled)
            {
                lblBig.Text = "Cancelled";
            }
            else if (e.Error != null)
            {
                ErrorOccured(e.Error.Message);
            }
            else
            {
                lblBig.Text = "Finished";
                lblStatus.Text = "The application has been successfully updated. The update will not take effect until you restart the application.";
                SwitchButtons(true);
            }
        }

        #endregion
    }
}
