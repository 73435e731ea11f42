/*
 * Process-wide registry of started services keyed by name, created on first use. Service.Start and
 * Stop add and remove entries, and Intent.Run looks a service up by name. Broadcast offers an
 * intent to each service in registration order until one marks it Done.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.Framework
{
    internal sealed class ServiceManager
    {
        private static ServiceManager sInstance;

        private ServiceManager()
        {
            
        }

        public static ServiceManager Get()
        {
            if (sInstance == null)
            {
                sInstance = new ServiceManager();
            }

            return sInstance;
        }

        NamedList<Service> mServiceList = new NamedList<Service>();

        internal NamedList<Service> ServiceList
        {
            get
            {
                return mServiceList;
            }
        }


        public Service GetService(string name)
        {
            if (mServiceList.ContainsKey(name))
            {
                return mServiceList[name];
            }

            return null;
        }

        public void RegisterService(string name, Service service)
        {
            lock (mServiceList)
            {
                // Empty names and null services are ignored, and a repeated name replaces the
                // earlier service while keeping its original position.
                if (name == string.Empty || service == null)
                {
                    return;
                }

                if (mServiceList.ContainsKey(name))
                {
                    mServiceList[name] = service;
                    return;
                }

                mServiceList.Add(name, service);
            }
        }


        public void UnregisterService(string name)
        {
            lock (mServiceList)
            {
                if (name == string.Empty)
                {
                    return;
                }
                
                if (mServiceList.ContainsKey(name))
                {
                    mServiceList.Remove(name);
                }
            }
        }


        public void Broadcast(Intent intent)
        {
            // Setting this status raises StatusChanged before any service runs.
            intent.Status = IntentStatus.InTransition;

            try
            {
                foreach (string name in mServiceList.Keys)
                {
                    // Services without a matching handler ignore the intent, and HandleIntent
                    // catches handler exceptions itself. Reaching the catch therefore means the
                    // loop itself failed, for example because the key list changed during
                    // iteration.
                    mServiceList[name].HandleIntent(intent);
                    if (intent.Status == IntentStatus.Done)
                        break;
                }

            }
            catch
            {
                // Any exception that escapes the loop ends the broadcast with Error.
                intent.Status = IntentStatus.Error;
            }

        }


    }


	
}
