/*
 * Formatting hint passed to log handlers; NewLine defaults to true.
 */
namespace Talvavan.RALDALIN.Tools.Framework
{
    public class LogFormat
    {
        public LogFormat()
        {
            this.NewLine = true;
        }

        public bool NewLine
        {
            get;
            set;
        }
    }
}
