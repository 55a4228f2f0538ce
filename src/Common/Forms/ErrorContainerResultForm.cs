/*
 * Presents the entries of an ErrorContainer as an HTML report in a dialog. The caller passes the
 * container and a flag through SetData before the form is shown. On Load the captions are
 * localized, and ShowResult builds a tree of report sections with one table row per non-null item.
 * It turns that tree into HTML, keeps the HTML in ReportHtml and hands it to the web browser
 * control. The flag decides whether port and address columns appear.
 */
using System.Windows.Forms;

namespace Common.Forms
{
    public class ErrorContainerResultForm : Form
    {
        /// <summary>
        /// Set only by SetData; ShowResult reads its Count without a null check, so SetData must
        /// run before the form loads.
        /// </summary>
        ErrorContainer errorContainer = null;
        private bool flagDaliDeviceInfos = false;

        /// <summary>
        /// The HTML page of the last report shown (the browser has no engine under Mono).
        /// </summary>
        public string ReportHtml { get; private set; }

        private System.ComponentModel.IContainer components = null;
        private Button btn_Ok;
        private WebBrowser webBrowser;

        public ErrorContainerResultForm()
        {
            InitializeComponent();
        }

        private void ErrorContainerResultForm_Load(object sender, System.EventArgs e)
        {
            // Localized strings replace the designer's default captions before the report is
            // built.
            this.Text = Resource.GetString("IDS_L_ErrorReport");
            this.btn_Ok.Text = Resource.GetString("IDS_OK");

            ShowResult();
        }

        public void SetData(ErrorContainer parErrorContainer, bool parFlagDaliDeviceInfos)
        {
            this.errorContainer = parErrorContainer;
            this.flagDaliDeviceInfos = parFlagDaliDeviceInfos;
        }

        private void ShowResult()
        {
            ReportSection reportSectionRoot = null;
            ReportSection reportSectionErrors = null;
            ReportSection reportSectionTable = null;

            ReportSectionRow reportSectionRow = null;

            reportSectionRoot = new ReportSection();
            reportSectionErrors = new ReportSection(ReportSection.SectionStyle.none, false);
            reportSectionErrors.Title = Resource.GetString(@"IDS_L_ErrorAndWarnings");
            reportSectionErrors.TableOfContents = false;
            reportSectionRoot.AddSubSection(reportSectionErrors);

            // Null items are skipped, and the table is created on the first non-null item. An
            // empty container therefore yields only the titled errors section, with no table.
            for (int cnt = 0; cnt < this.errorContainer.Count; ++cnt)
            {
                ErrorItem ei = errorContainer.GetItem(cnt);
                if (ei != null)
                {
                    // Kopfdaten (Tabelle)
                    if (reportSectionTable == null)
                    {
                        reportSectionTable = new ReportSection(ReportSection.SectionStyle.Table, true);
                        reportSectionTable.Title = "";
                        reportSectionTable.TableOfContents = true;
                        reportSectionErrors.AddSubSection(reportSectionTable);

                        // Header row; its columns must line up with the data rows below: three
                        // columns, or five when flagDaliDeviceInfos is set.
                        reportSectionRow = new ReportSectionRow();

                        reportSectionRow.AddText("Typ", true);
                        reportSectionRow.AddText("Device", true);
                        if (this.flagDaliDeviceInfos)
                        {
                            reportSectionRow.AddText("Port", true);
                            reportSectionRow.AddText("Address", true);
                        }
                        reportSectionRow.AddText("Comment", true);

                        reportSectionTable.AddRow(reportSectionRow);
                    }

                    // Eine Tabellenzeile
                    reportSectionRow = new ReportSectionRow();
                    reportSectionRow.AddText(ei.errorClass.ToString());

                    // The device name falls back in order: the source's full title, then the
                    // source's ToString() when that title is null or empty, then sourceText, else
                    // an empty cell.
                    string deviceName = "";
                    if (ei.source != null)
                    {
                        deviceName = ei.source.TitelFull.Text;
                        if (string.IsNullOrEmpty(deviceName))
                        {
                            deviceName = ei.source.ToString();
                        }
                    }
                    else if (!string.IsNullOrEmpty(ei.sourceText))
                    {
                        deviceName = ei.sourceText;
                    }
                    reportSectionRow.AddText(deviceName);

                    if (flagDaliDeviceInfos)
                    {
                        // Port and address stay empty unless the source has the data item and it
                        // reports IsValid; the empty cells still keep the row at five columns.
                        string portName = "";
                        string shortAddress = "";
                        if (ei.source != null)
                        {
                            StringObject strObj = ei.source.GetDataItemStringObject(@"port");
                            if (strObj != null)
                            {
                                if (strObj.IsValid)
                                {
                                    portName = strObj.Text;
                                }
                            }
                            strObj = ei.source.GetDataItemStringObject(@"shortAddress");
                            if (strObj != null)
                            {
                                if (strObj.IsValid)
                                {
                                    shortAddress = strObj.Text;
                                }
                            }
                        }
                        reportSectionRow.AddText(portName, false, ReportSectionRowEntry.TypeTableEntryAlignment.center);
                        reportSectionRow.AddText(shortAddress, false, ReportSectionRowEntry.TypeTableEntryAlignment.center);
                    }

                    reportSectionRow.AddText(ei.textEng);
                    reportSectionTable.AddRow(reportSectionRow);
                }
            }

            if (reportSectionRoot != null)
            {
                // ReportHtml holds the same string that is passed to the browser, so callers can
                // read the report without the control.
                string html = new ReportGeneratorHTML().GenerateHTML(reportSectionRoot);
                ReportHtml = html;
                SetHtml(html);
            }
        }

        private delegate void TypeDlgString(string parText);
        private void SetHtml(string parHtml)
        {
            try
            {
                // Goes through the form's Invoke when called off the UI thread; failures are
                // swallowed, which leaves the browser unchanged.
                if (this.webBrowser.InvokeRequired)
                {
                    TypeDlgString d = new TypeDlgString(SetHtmlDlg);
                    this.Invoke(d, new object[] { parHtml });
                }
                else
                {
                    SetHtmlDlg(parHtml);
                }
            }
            catch { }
        }

        private void SetHtmlDlg(string parHtml)
        {
            this.webBrowser.DocumentText = parHtml;
        }

        /// <summary>
        /// Closing is left to this button because the designer turns the form's control box off.
        /// </summary>
        private void btn_Ok_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code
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
            this.btn_Ok = new System.Windows.Forms.Button();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // btn_Ok
            // 
            this.btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Ok.Location = new System.Drawing.Point(256, 372);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(151, 32);
            this.btn_Ok.TabIndex = 5;
            this.btn_Ok.Text = "Close";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // webBrowser
            // 
            this.webBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webBrowser.Location = new System.Drawing.Point(3, 12);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(657, 341);
            this.webBrowser.TabIndex = 6;
            // 
            // ErrorContainerResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(661, 416);
            this.ControlBox = false;
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.btn_Ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorContainerResultForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Error Report";
            this.Load += new System.EventHandler(this.ErrorContainerResultForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
