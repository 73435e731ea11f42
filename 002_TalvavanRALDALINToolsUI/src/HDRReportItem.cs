namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// One HDR report: its title, the file it was written to and its text as shown in the tool.
    /// </summary>
    internal class HDRReportItem
    {
        public string Title { get; set; }
        public string ReportFile { get; set; }
        public string ReportText { get; set; }
    }
}
