using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// What the views of the running workflow have set: a summary line per setting, in the order
    /// added, and the calibration jobs queued by name. Loading a workflow clears both.
    /// </summary>
    internal sealed class SettingsVM : ViewModel
    {
        private static SettingsVM sInstance = null;
        private readonly NamedList<string> mItems = new NamedList<string>();
        private readonly NamedList<Intent> mJobs = new NamedList<Intent>();

        private SettingsVM()
        {
        }

        public static SettingsVM Get()
        {
            if (sInstance == null)
            {
                sInstance = new SettingsVM();
            }

            return sInstance;
        }

        public NamedList<string> Items
        {
            get { return mItems; }
        }

        public void Add(string key, string value)
        {
            mItems[key] = value;
            OnPropertyChanged("Items");
        }

        public void Remove(params string[] keys)
        {
            foreach (string key in keys)
            {
                mItems.Remove(key);
            }
            OnPropertyChanged("Items");
        }

        /// <summary>
        /// The text of a setting, or an empty string when it was not set.
        /// </summary>
        public string GetItem(string key)
        {
            return mItems.ContainsKey(key) ? mItems[key] : string.Empty;
        }

        public void AddJob(string name, Intent job)
        {
            mJobs[name] = job;
        }

        /// <summary>
        /// Removes every queued job that runs this action.
        /// </summary>
        public void RemoveJob(string action)
        {
            foreach (string name in mJobs.Keys.ToArray())
            {
                if (mJobs[name].Action == action)
                {
                    mJobs.Remove(name);
                }
            }
        }

        /// <summary>
        /// Runs the queued jobs in the order they were queued, each taken off the queue first;
        /// false when one of them did not end done.
        /// </summary>
        public bool RunJobs()
        {
            bool done = true;
            foreach (string name in mJobs.Keys.ToArray())
            {
                Intent job = mJobs[name];
                mJobs.Remove(name);
                job.Run();
                done &= job.Status == IntentStatus.Done;
            }
            return done;
        }

        public void Clear()
        {
            mItems.Clear();
            mJobs.Clear();
            OnPropertyChanged("Items");
        }
    }
}
