namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The report of the last calibration run: the HTML file its report page opens. Setting a new
    /// file tells the report pages to reload.
    /// </summary>
    internal sealed class ReportVM : ViewModel
    {
        private static ReportVM sInstance = null;
        private string mFileName = null;

        private ReportVM()
        {
        }

        public static ReportVM Get()
        {
            if (sInstance == null)
            {
                sInstance = new ReportVM();
            }

            return sInstance;
        }

        public string FileName
        {
            get { return mFileName; }
            set
            {
                mFileName = value;
                OnPropertyChanged("FileName");
            }
        }
    }
}
