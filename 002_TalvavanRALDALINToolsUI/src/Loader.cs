/*
 * Drives application startup through one lazily created instance. Run reads command-line flags,
 * Initialize touches several singletons and builds the main form, and LaunchWindow either shows
 * that form or, without a GUI, loads plug-ins and runs a message loop with no form. Plug-ins come
 * from folders under the startup path. Each .dll or .exe there is loaded, and types whose direct
 * base class is Service or Activity are instantiated, then started or initialized. Most failures
 * are logged and swallowed so that startup can continue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    internal class Loader
    {
        /// <summary>
        /// Created on the first Get call and returned by every later call.
        /// </summary>
        private static Loader sInstance = null;
        /// <summary>
        /// Set by ParseArgs and read by LaunchWindow, so ParseArgs must run first.
        /// </summary>
        private bool ShowGui { get; set; } = true;
        private bool RunServer { get; set; } = false;
        /// <summary>
        /// Built by Initialize and handed to Application.Run, so Initialize must run before
        /// LaunchWindow.
        /// </summary>
        private MainForm mMainWin = null;

        private Loader()
        {
        }

        public static Loader Get()
        {
            if (sInstance == null)
            {
                sInstance = new Loader();
            }

            return sInstance;
        }

        private void Initialize()
        {
            try
            {
                // The returned objects are discarded; the Get calls are made only for whatever
                // their first call sets up.
                var app = AppContext.Get();
                var frame = MainFrame.Get();
            }
            catch (Exception e)
            {
                LOG.Trace("Loader", e);
                LOG.WriteLine("Failed to load main activity");
            }

            try
            {
                var opts = AppOptions.Get();
            }
            catch (Exception e)
            {
                LOG.Trace("Loader", e);
                LOG.WriteLine("Unable to load services.");
            }

            // Built outside both try blocks, so the form is still created when the earlier steps
            // fail, and an exception from its constructor reaches Run.
            mMainWin = new MainForm();
        }

        /// <summary>
        /// Each group has its own try block, so a failure in one does not stop the later groups.
        /// The order is singletons, then the services folder, the views folder, the tools folder,
        /// and finally the built-in extent activity.
        /// </summary>
        public void LoadExternal()
        {
            try
            {
                var ds = DeviceService.Get();
                var ps = ProbeService.Get();
                var pvm = PanelVM.Get();
                var data = DataList.Get();
            }
            catch (Exception e)
            {
                LOG.Trace("Loader", e);
            }

            try
            {
                // Both calls share one try block, so an exception escaping LoadServices skips the
                // views folder.
                LoadServices(Application.StartupPath + "\\services");
                LoadViews(Application.StartupPath + "\\views");
            }
            catch (Exception e)
            {
                LOG.Trace("Loader", e);
            }

            try
            {
                LoadViews(Application.StartupPath + "\\tools");
            }
            catch (Exception e)
            {
                LOG.Trace("Loader", e);
            }

            LoadLocalExtent();
        }

        private void LaunchWindow()
        {
            if (RunServer)
            {
                // The server starts before any window, in both GUI and headless modes.
                QdcmServer.Start();
            }

            if (ShowGui)
            {
                if (RunServer)
                {
                    mMainWin.SetServerMode();
                }

                Application.Run(mMainWin);
            }
            else
            {
                LoadExternal();
                // With no form, the message loop keeps running until Application.Exit is called.
                Application.Run();
            }
        }

        /// <summary>
        /// LoadFile returns null for a missing or empty folder, which ends the scan quietly. Each
        /// service is started on its own, and a failure is logged by service name without the
        /// exception.
        /// </summary>
        private void LoadServices(string folder)
        {
            LOG.Info("Loader", "Scanning " + folder);
            var services = LoadFile<Service>(folder);
            if (services == null || services.Count == 0)
            {
                return;
            }

            foreach (var service in services)
            {
                try
                {
                    service.Start();
                }
                catch
                {
                    LOG.WriteLine("Unable to load service - " + service.Name);
                }
            }
        }

        private void ExportService()
        {
            var localAppPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            var folder = localAppPath + "\\" + Application.CompanyName + "\\" + Application.ProductName;
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            var file = folder + "\\" + "services.xml";
            var intent = new Intent();
            intent.Action = "EXPORT_SERVICE_LIST";
            intent.SetData("folder", folder);
            intent.SetData("filename", file);
            intent.Run();
        }

        private void LoadViews(string folder)
        {
            // A views or tools folder can hold both kinds, so its services are started before its
            // activities are initialized.
            LoadServices(folder);
            var views = LoadFile<Activity>(folder);
            if (views == null || views.Count == 0)
            {
                return;
            }

            foreach (var v in views)
            {
                try
                {
                    v.Initialize();
                }
                catch (Exception e)
                {
                    LOG.Trace("Loader", e);
                    string m = "Activity initialization failed.";
                    LOG.Warning(string.Empty, m);
                }
            }
        }

        /// <summary>
        /// Only types whose immediate base is exactly T are created: with C : B and B : A,
        /// LoadType&lt;A&gt; returns a B but not a C. Instances come from CreateInstance, which
        /// needs a public parameterless constructor. Unlike LoadFile, this always returns a list,
        /// which is empty when nothing is found.
        /// </summary>
        public List<T> LoadType<T>(Assembly asm = null)
        {
            if (asm == null)
            {
                asm = Assembly.GetExecutingAssembly();
            }

            List<T> results = new List<T>();
            string message = string.Empty;
            try
            {
                // If GetTypes throws, the outer catch logs the exception and the method returns
                // the list empty.
                Type[] ts = asm.GetTypes();
                foreach (Type t in ts)
                {
                    if (t.BaseType != typeof(T))
                    {
                        continue;
                    }

                    try
                    {
                        T o = (T)asm.CreateInstance(t.FullName);
                        results.Add(o);
                    }
                    catch
                    {
                        message = "Unable to load type:" + t.FullName;
                        LOG.Warning("Loader", message);
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Trace("Loader", e);
            }

            return results;
        }

        private void LoadLocalExtent()
        {
            var extAct = new ExtentActivity();
            extAct.Initialize();
        }

        /// <summary>
        /// Scans only the top level of the folder. Returns null when the folder is missing or has
        /// no files, and a list otherwise, even when no type matches.
        /// </summary>
        private List<T> LoadFile<T>(string folder)
        {
            if (!Directory.Exists(folder))
            {
                return null;
            }

            string[] files = Directory.GetFiles(folder);
            if (files == null || files.Length == 0)
            {
                return null;
            }

            List<T> results = new List<T>();
            var pattern = string.Empty;
            var message = string.Empty;
            foreach (string file in files)
            {
                // Lower-casing makes the extension test case-insensitive, so "Plugin.DLL" is
                // loaded.
                pattern = file.ToLower();
                if (pattern.EndsWith(".dll") || pattern.EndsWith(".exe"))
                {
                    try
                    {
                        Assembly asm = Assembly.LoadFrom(file);
                        Type[] ts = asm.GetTypes();
                        foreach (Type t in ts)
                        {
                            if (t.BaseType != typeof(T))
                            {
                                continue;
                            }

                            try
                            {
                                T o = (T)asm.CreateInstance(t.FullName);
                                results.Add(o);
                            }
                            catch (Exception e)
                            {
                                LOG.Trace("Loader", e);
                                message = "Unable to load type:" + t.FullName;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LOG.Debug("Loader", e.Message);
                        message = "Unable to load file:" + pattern;
                        LOG.Warning("Loader", message);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Scanning stops at the first argument it does not recognize. For example, {"-s", "x",
        /// "-nogui"} sets RunServer but leaves ShowGui true. Trimming lets " -s " match.
        /// </summary>
        private void ParseArgs(string[] args)
        {
            if (args == null || args.Length == 0)
            {
                return;
            }

            for (int p = 0; p < args.Length; p++)
            {
                switch (args[p].Trim())
                {
                    case "-s":
                        RunServer = true;
                        break;
                    case "-nogui":
                        ShowGui = false;
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// The order matters: flags must be parsed and the form built before LaunchWindow reads
        /// them.
        /// </summary>
        public void Run(string[] args)
        {
            ParseArgs(args);
            Initialize();
            LaunchWindow();
        }
    }
}
