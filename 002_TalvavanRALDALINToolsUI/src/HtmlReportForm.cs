/*
 * Shows an HTML report in a WebBrowser docked inside the inherited mainPanel. LoadUri opens only
 * paths that exist as files and blanks the view for anything else, including null. The constructor
 * builds the controls before wiring the DocumentCompleted handler.
 */
namespace Talvavan.RALDALIN.Tools.UI
{
    using System.Windows.Forms;
    using System.IO;

    /// <summary>
    /// Html report form
    /// </summary>
    internal class HtmlReportForm : ToolForm
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlReportForm"/> class.
        /// </summary>
        public HtmlReportForm()
        {
			// This must run first because it creates webReport, which Initialize subscribes to; in
			// the other order the field would still be null.
			this.InitializeComponent();

			this.Initialize();
        }

		#endregion


		#region Private Methods

        protected void Clear()
        {
            // Navigating to a blank page replaces any earlier report instead of leaving it on
            // screen.
            this.webReport.Navigate("about:blank");
        }

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		private void Initialize()
		{
			this.HideOnClosing = true;

            // Handle Event Loaded
            this.webReport.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(HandleLoaded);
		}

        /// <summary>
        /// Load uri.
        /// </summary>
        /// <param name="uri">URL or File Path</param>
        public void LoadUri(string uri)
        {
            //
            //  Check if uri exists
            //
            if (uri != null && File.Exists(uri))
            {
                //  Load
                this.webReport.Navigate(uri);
            }
            else
            {
                // Web URLs fail File.Exists, so they also clear the view.
                Clear();
            }
        }

        /// <summary>
        /// Handles the loaded event.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleLoaded(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Any exception raised while reading the document is caught and ignored, so it never
            // leaves the event handler.
            try
            {
                System.Windows.Forms.HtmlDocument document = this.webReport.Document;
            }
            catch
            {
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            this.webReport = new System.Windows.Forms.WebBrowser();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.webReport);
            this.mainPanel.Location = new System.Drawing.Point(2, 30);
            this.mainPanel.Size = new System.Drawing.Size(1020, 668);
            // 
            // webReport
            // 
            this.webReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webReport.Location = new System.Drawing.Point(0, 0);
            this.webReport.MinimumSize = new System.Drawing.Size(20, 20);
            this.webReport.Name = "webReport";
            this.webReport.Size = new System.Drawing.Size(1020, 668);
            this.webReport.TabIndex = 0;
            // 
            // HtmlReportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderColor = System.Drawing.SystemColors.Highlight;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Name = "HtmlReportForm";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Text = "Gamut Map Report";
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion

        #region Private Fields

        /// <summary>
        /// Created in InitializeComponent and set to fill mainPanel, so it resizes with the panel.
        /// </summary>
        private WebBrowser webReport;

        #endregion
    }
}
