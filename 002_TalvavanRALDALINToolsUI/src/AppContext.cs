using System;
using System.IO;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The program's shared key/value context. It sits in this namespace so that the callers
    /// find it before System.AppContext.
    /// </summary>
    internal sealed class AppContext : Context
    {
        private static AppContext sInstance = null;

        private AppContext()
        {
        }

        public static AppContext Get()
        {
            if (sInstance == null)
            {
                sInstance = new AppContext();
            }

            return sInstance;
        }

        /// <summary>
        /// The folder of the user's data, created on first use.
        /// </summary>
        public static string GetWorkSpace()
        {
            string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string folder = Path.Combine(local, Application.CompanyName, Application.ProductName, "Workspace");
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            return folder;
        }

        public string WorkSpace
        {
            get { return GetWorkSpace(); }
        }

        /// <summary>
        /// ID of the workflow that MainTab loaded last.
        /// </summary>
        public string Workflow
        {
            get { return GetItem<string>("current_workflow_id", string.Empty); }
        }
    }
}
