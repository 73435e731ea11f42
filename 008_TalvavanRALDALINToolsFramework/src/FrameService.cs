/*
 * Service that writes an XML list of the registered services and their documented actions to a
 * file. It answers the intent action "EXPORT_SERVICE_LIST" and reads the target path from the
 * intent's "filename" data. ExportServices walks ServiceManager's registry, and CreateNode turns
 * each Service and its ActionDescriptor entries into one service element. Handle also holds a
 * "SET_EXPORT_PATH" case that replaces mFolder when given an existing directory. Failures are
 * reported by setting the intent's Status to Error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.Framework
{
    class FrameService:Service
    {
        private string mFolder = @"C:\temp";
        public FrameService()
        {
            // Start registers the service under this name, because ServiceManager keys services by
            // Name.
            this.Name = "Frame Service";
        }

        private void ExportServices(string filename)
        {
            XDocument doc=new XDocument(
                new XDeclaration("1.0","utf-16","true"),
                new XComment("service list"),
                new XElement("services")
                );

            XElement xroot = doc.Root;
            NamedList<Service> list = ServiceManager.Get().ServiceList;
            XElement xservice = null;
            foreach (string key in list.Keys)
            {
                Service s = list[key];
                // Skips null entries, this service itself, and services whose Scope is not Public.
                if (s != null && !(s is FrameService) && s.Scope == ServiceScope.Public)
                {
                    xservice = CreateNode(s);
                    xroot.Add(xservice);
                }
            }

            // A null or unwritable filename throws here, and Handle turns that into an Error
            // status.
            doc.Save(filename);

        }

        private XElement CreateNode(Service serv)
        {
            XElement xservice = new XElement("service");

            // An empty name is written as "[No Name]", so every service element has a name
            // attribute.
            string sname = serv.Name == string.Empty ? "[No Name]" : serv.Name;
            xservice.Add(new XAttribute("name", sname));

            // These description and category elements are written only when the value is not empty.
            if (serv.Description != string.Empty)
            {
                XElement xdesc = new XElement("description");
                xdesc.Value = serv.Description;
                xservice.Add(xdesc);
            }

            if (serv.Category != string.Empty)
            {
                XElement xcate = new XElement("category");
                xcate.Value = serv.Category;
                xservice.Add(xcate);
            }

            // The actions element is added even when empty. For an action EXPORT with one data
            // entry filename described as "target path", the result is an action element named
            // EXPORT holding a datalist with one data element named filename, which contains a
            // description element.
            XElement xactions = new XElement("actions");
            XElement xaction = null;
            XElement xdesc1 = null;

            NamedList<ActionDescriptor> alist = serv.ActionList;
            ActionDescriptor adesc = null;
            foreach (string key in alist.Keys)
            {
                adesc = alist[key];
                xaction = new XElement("action");
                // Action names come from ActionList keys, which Service stores upper-cased.
                xaction.Add(new XAttribute("name", adesc.Action));
                xactions.Add(xaction);
                //Add description
                if (adesc.Description != null && adesc.Description != string.Empty)
                {
                    xdesc1 = new XElement("description", adesc.Description);
                    xaction.Add(xdesc1);
                }
                List<ActionData> dlist = adesc.DataList;
                if (dlist != null && dlist.Count != 0)
                {
                    XElement xdlist = new XElement("datalist");
                    
                    foreach (ActionData ad in dlist)
                    {
                        XElement xdata = new XElement("data");
                        xdata.Add(new XAttribute("name", ad.Name));

                        if (ad.Description != null && ad.Description != string.Empty)
                        {
                            xdesc1 = new XElement("description", ad.Description);
                            xdata.Add(xdesc1);
                        }

                        xdlist.Add(xdata);
                    }

                    xaction.Add(xdlist);
                }
            }

            xservice.Add(xactions);
            return xservice;
        }

        private void Handle(Intent intent)
        {
            if (intent == null)
            {
                return;
            }

            string action = intent.Action;
            switch (action)
            {
                case "EXPORT_SERVICE_LIST":
                    {
                        try
                        {
                            // A missing entry or a non-string value yields null here.
                            string filename = intent.GetData("filename") as string;
                            this.ExportServices(filename);

                        }
                        catch
                        {
                            // Only a thrown exception sets Error; on success Status is left
                            // untouched.
                            intent.Status = IntentStatus.Error;
                            return;
                        }

                        break;
                    }
                case "SET_EXPORT_PATH":
                    {
                        string folder = intent.GetData("folder") as string;
                        if (!this.SetFolder(folder))
                        {
                            intent.Status = IntentStatus.Error;
                            return;
                        }
                    }
                    break;
            }
        }

        private bool SetFolder(string folder)
        {

            // Rejects null, empty or non-existent paths, so only a directory that exists at that
            // moment replaces mFolder.
            if (folder == null || folder == string.Empty || !Directory.Exists(folder))
            {
                return false;
            }

            this.mFolder = folder;
            return true;
        }

        protected override void RegisterHandlers()
        {
            // Only this action is registered, so HandleIntent passes only "EXPORT_SERVICE_LIST"
            // intents to Handle.
            this.SetIntentHandler("EXPORT_SERVICE_LIST",new IntentHandler(this.Handle));
        }

        /// <summary>
        /// No data entries are documented for this service's actions.
        /// </summary>
        protected override void RegisterDataTypes()
        {
        }

    }
}
