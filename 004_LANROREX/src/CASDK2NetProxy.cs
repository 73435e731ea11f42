/*
 * Wraps an SDK that is loaded at run time by reflection. The constructor loads the SDK's .NET
 * assembly and creates its top-level Ca200 object, and every other method looks up an SDK method
 * by name and invokes it. The SDK objects form a chain held in four fields: Ca200 yields the Ca
 * object through get_SingleCa, and Ca yields the Probe through get_SingleProbe and the Memory
 * object through get_Memory. A getter must therefore run before any wrapper that uses the object
 * it fills. Each wrapper returns the SDK's int result after Convert.ChangeType, and output values
 * come back through the reflection argument array.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LANROREX
{
    public partial class CASDK2NetProxy : IDisposable
    {
        /// <summary>
        /// Root SDK object. It is null when the DLLs were not found, when the assembly had no such
        /// type, or after AutoDisconnect; in each of these cases AutoConnect tries to create it
        /// again.
        /// </summary>
        private object __pCa200Instance;
        /// <summary>
        /// Filled by CASDK2Ca200_get_SingleCa, which must run before any CASDK2Ca_* wrapper,
        /// get_SingleProbe or get_Memory, since all of them call methods on this object.
        /// </summary>
        private object __pCaInstance;
        /// <summary>
        /// Filled by CASDK2Ca_get_SingleProbe; every CASDK2Probe_* wrapper calls methods on it.
        /// </summary>
        private object __pProbeInstance;
        /// <summary>
        /// Filled by CASDK2Ca_get_Memory; CASDK2Memory_put_ChannelNO calls its method.
        /// </summary>
        private object __pMemoryInstance;
        /// <summary>
        /// Set only when the SDK's AutoConnect returns 0, and cleared by AutoDisconnect. It lets a
        /// repeated AutoConnect return 0 without calling the SDK again.
        /// </summary>
        private bool __isConnected;

        public CASDK2NetProxy()
        {
            __isConnected = false;
            // A missing SDK leaves the root null instead of throwing, so construction always
            // succeeds and AutoConnect later reports 1.
            CreateCa200Instance();
        }

        private void DestructCASDK2NetProxy()
        {
        }

        /// <summary>
        /// True when all five SDK DLLs exist together, either in the application's startup folder
        /// or in the fixed install folder. The two sets are never mixed: if one local file is
        /// missing but the install folder is complete, the answer is true; if each folder lacks a
        /// different file, it is false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CASDK2IsCallable()
        {
            string[] localFiles = new string[5];
            localFiles[0] = Application.StartupPath + "\\CASDK2Net.dll";
            localFiles[1] = Application.StartupPath + "\\CASDK2.dll";
            localFiles[2] = Application.StartupPath + "\\CASDK2Calc.dll";
            localFiles[3] = Application.StartupPath + "\\CASDK2Comm.dll";
            localFiles[4] = Application.StartupPath + "\\CASDK2Socket.dll";
            string sdkLibPath = "C:\\Program Files (x86)\\KONICA MINOLTA\\CA-S40\\CA-SDK2\\x86\\lib";
            string[] sdkFiles = new string[5];
            sdkFiles[0] = sdkLibPath + "\\CASDK2Net.dll";
            sdkFiles[1] = sdkLibPath + "\\CASDK2.dll";
            sdkFiles[2] = sdkLibPath + "\\CASDK2Calc.dll";
            sdkFiles[3] = sdkLibPath + "\\CASDK2Comm.dll";
            sdkFiles[4] = sdkLibPath + "\\CASDK2Socket.dll";

            // The first missing local file ends the scan. Only then is the install folder checked,
            // and that check starts again from true.
            bool isCallable = true;
            foreach (string file in localFiles)
            {
                if (!File.Exists(file))
                {
                    isCallable = false;
                    break;
                }
            }
            if (!isCallable)
            {
                isCallable = true;
                foreach (string file in sdkFiles)
                {
                    if (!File.Exists(file))
                    {
                        isCallable = false;
                        break;
                    }
                }
            }
            return isCallable;
        }

        /// <summary>
        /// Loads CASDK2Net.dll from the folder CASDK2IsCallable found it in and creates its Ca200
        /// object. False when the SDK is not there.
        /// </summary>
        private bool CreateCa200Instance()
        {
            // Assembly.LoadFrom is never attempted unless one complete set of DLLs was found.
            if (!CASDK2IsCallable())
            {
                return false;
            }
            // Whenever this single local file exists, the local assembly is loaded; otherwise the
            // copy in the install folder is used.
            string sdkFile = Application.StartupPath + "\\CASDK2Net.dll";
            if (!File.Exists(sdkFile))
            {
                sdkFile = "C:\\Program Files (x86)\\KONICA MINOLTA\\CA-S40\\CA-SDK2\\x86\\lib\\CASDK2Net.dll";
            }
            // Assembly.CreateInstance returns null rather than throwing when the assembly has no
            // public type of that name, and the caller then sees false.
            __pCa200Instance = Assembly.LoadFrom(sdkFile).CreateInstance("CASDK2.CASDK2Ca200");
            return null != __pCa200Instance;
        }

        public int CASDK2Ca200_AutoConnect()
        {
            // Returns 1 when the root object still cannot be created. It returns 0 without calling
            // the SDK when already connected, and otherwise returns the SDK's own result. A null
            // root, for example after AutoDisconnect, is recreated here first.
            if ((null == __pCa200Instance) && !CreateCa200Instance())
            {
                return 1;
            }
            if (__isConnected)
            {
                return 0;
            }
            int result;
            // Reflection hands back the SDK's result boxed. Convert.ChangeType turns any numeric
            // result into int and throws if the value cannot be converted.
            result = (int)Convert.ChangeType(__pCa200Instance.GetType().GetMethod("AutoConnect").Invoke(__pCa200Instance, null), typeof(int));
            // Only 0 marks the proxy connected, so a failed attempt is retried in full on the next
            // call.
            if (0 == result)
            {
                __isConnected = true;
            }
            return result;
        }

        public int CASDK2Ca200_get_SingleCa()
        {
            // MethodInfo.Invoke writes out and ref results back into the argument array. After the
            // call, parameters[0] holds the Ca object, and it is stored whatever the result code
            // was.
            object[] parameters = new object[1];
            parameters[0] = null;
            object objectInstance = __pCa200Instance;
            int result = (int)Convert.ChangeType(objectInstance.GetType().GetMethod("get_SingleCa").Invoke(objectInstance, parameters), typeof(int));
            __pCaInstance = parameters[0];
            return result;
        }

        public int CASDK2Ca200_AutoDisconnect()
        {
            // With no root object there is nothing to disconnect, and 0 is reported.
            object objectInstance = __pCa200Instance;
            if (null == objectInstance)
            {
                return 0;
            }
            int result;
            result = (int)Convert.ChangeType(objectInstance.GetType().GetMethod("AutoDisconnect").Invoke(objectInstance, null), typeof(int));
            // All four references are dropped together because the Ca, probe and memory objects
            // all came from this root. After the next AutoConnect, get_SingleCa and the other
            // getters must be called again before any wrapper that uses them.
            __pCa200Instance = null;
            __pCaInstance = null;
            __pProbeInstance = null;
            __pMemoryInstance = null;
            // Forcing a collection and then waiting for finalizers lets the SDK objects just
            // dropped run their finalizers before this method returns, instead of at some later
            // collection.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // Because the root is null by now, the next AutoConnect goes through
            // CreateCa200Instance and the SDK again.
            __isConnected = false;
            return result;
        }

        public int CASDK2Ca_get_SingleProbe()
        {
            // Uses the same output-array pattern as get_SingleCa, one link further down the chain.
            // It reads __pCaInstance, so get_SingleCa must have run since the last connect.
            object[] parameters = new object[1];
            parameters[0] = null;
            object objectInstance = __pCaInstance;
            int result = (int)Convert.ChangeType(objectInstance.GetType().GetMethod("get_SingleProbe").Invoke(objectInstance, parameters), typeof(int));
            __pProbeInstance = parameters[0];
            return result;
        }

        public int CASDK2Ca_CalZero()
        {
            object objectInstance = __pCaInstance;
            // Takes no arguments; the int returned is the SDK's status code.
            return (int)Convert.ChangeType(objectInstance.GetType().GetMethod("CalZero").Invoke(objectInstance, null), typeof(int));
        }

        public int CASDK2Ca_Measure()
        {
            object objectInstance = __pCaInstance;
            // MeasuringProbe_CA410 treats 0 from this call as success, and only then reads X, Y
            // and Z from the probe object.
            return (int)Convert.ChangeType(objectInstance.GetType().GetMethod("Measure").Invoke(objectInstance, null), typeof(int));
        }

        public int CASDK2Ca_get_Memory()
        {
            object[] parameters = new object[1];
            parameters[0] = null;
            object objectInstance = __pCaInstance;
            // Uses the output-array pattern to fetch the Memory object from the Ca object.
            // CASDK2Memory_put_ChannelNO needs it.
            int result = (int)Convert.ChangeType(objectInstance.GetType().GetMethod("get_Memory").Invoke(objectInstance, parameters), typeof(int));
            __pMemoryInstance = parameters[0];
            return result;
        }

        public int CASDK2Ca_put_SyncMode(
            int newVal1,
            double newVal2)
        {
            object[] parameters = new object[2];
            parameters[0] = newVal1;
            parameters[1] = newVal2;
            // Passing the parameter types makes GetMethod pick the (int, double) overload. A
            // lookup by name alone throws AmbiguousMatchException when the type has several
            // methods of that name.
            Type[] types = new Type[2];
            types[0] = typeof(int);
            types[1] = typeof(double);
            object objectInstance = __pCaInstance;
            return (int)Convert.ChangeType(objectInstance.GetType().GetMethod("put_SyncMode", types).Invoke(objectInstance, parameters), typeof(int));
        }

        public int CASDK2Ca_put_DisplayMode(int newVal)
        {
            // Each setter passes its value as the single argument and looks the method up by name
            // alone, so the SDK type must have exactly one method with that name.
            object[] parameters = new object[1];
            parameters[0] = newVal;
            object objectInstance = __pCaInstance;
            return (int)Convert.ChangeType(objectInstance.GetType().GetMethod("put_DisplayMode").Invoke(objectInstance, parameters), typeof(int));
        }

        public int CASDK2Ca_put_AveragingMode(int newVal)
        {
            object[] parameters = new object[1];
            parameters[0] = newVal;
            object objectInstance = __pCaInstance;
            return (int)Convert.ChangeType(objectInstance.GetType().GetMethod("put_AveragingMode").Invoke(objectInstance, parameters), typeof(int));
        }

        public int CASDK2Ca_put_BrightnessUnit(int newVal)
        {
            object[] parameters = new object[1];
            parameters[0] = newVal;
            object objectInstance = __pCaInstance;
            return (int)Convert.ChangeType(objectInstance.GetType().GetMethod("put_BrightnessUnit").Invoke(objectInstance, parameters), typeof(int));
        }

        public int CASDK2Ca_get_SerialNO(ref string pVal)
        {
            object[] parameters = new object[1];
            // The slot is seeded with an empty string rather than null. The value written back is
            // taken with 'as', so a non-string result gives pVal null instead of an exception.
            parameters[0] = "";
            object objectInstance = __pCaInstance;
            int result = (int)Convert.ChangeType(objectInstance.GetType().GetMethod("get_SerialNO").Invoke(objectInstance, parameters), typeof(int));
            pVal = parameters[0] as string;
            return result;
        }

        public int CASDK2Probe_get_ConnectionStatus(ref bool bIsConnected)
        {
            object[] parameters = new object[1];
            parameters[0] = null;
            object objectInstance = __pProbeInstance;
            int result = (int)Convert.ChangeType(objectInstance.GetType().GetMethod("get_ConnectionStatus").Invoke(objectInstance, parameters), typeof(int));
            // This is an unboxing cast, so the SDK must have written a bool into the slot. Null
            // gives a NullReferenceException and any other type gives an InvalidCastException.
            bIsConnected = (bool)parameters[0];
            return result;
        }

        public int CASDK2Probe_get_ZeroCalStatus(ref int lZeroCalStatus)
        {
            object[] parameters = new object[1];
            parameters[0] = null;
            object objectInstance = __pProbeInstance;
            int result = (int)Convert.ChangeType(objectInstance.GetType().GetMethod("get_ZeroCalStatus").Invoke(objectInstance, parameters), typeof(int));
            // The same unboxing rule applies here; the SDK must write an int.
            lZeroCalStatus = (int)parameters[0];
            return result;
        }

        public int CASDK2Probe_put_SyncMode(
            int newVal1,
            double newVal2)
        {
            object[] parameters = new object[2];
            parameters[0] = newVal1;
            parameters[1] = newVal2;
            object objectInstance = __pProbeInstance;
            // No parameter types are given here, unlike the Ca version, so this lookup relies on
            // the probe type having only one put_SyncMode.
            return (int)Convert.ChangeType(objectInstance.GetType().GetMethod("put_SyncMode").Invoke(objectInstance, parameters), typeof(int));
        }

        public int CASDK2Probe_put_AveragingMode(int newVal)
        {
            object[] parameters = new object[1];
            parameters[0] = newVal;
            object objectInstance = __pProbeInstance;
            return (int)Convert.ChangeType(objectInstance.GetType().GetMethod("put_AveragingMode").Invoke(objectInstance, parameters), typeof(int));
        }

        public int CASDK2Probe_put_DisplayMode(int newVal)
        {
            object[] parameters = new object[1];
            parameters[0] = newVal;
            object objectInstance = __pProbeInstance;
            return (int)Convert.ChangeType(objectInstance.GetType().GetMethod("put_DisplayMode").Invoke(objectInstance, parameters), typeof(int));
        }

        public int CASDK2Probe_get_X(ref double pVal)
        {
            object[] parameters = new object[1];
            parameters[0] = null;
            object objectInstance = __pProbeInstance;
            int result = (int)Convert.ChangeType(objectInstance.GetType().GetMethod("get_X").Invoke(objectInstance, parameters), typeof(int));
            // The SDK must write a double into the slot; the same rule holds for get_Y and get_Z
            // below.
            pVal = (double)parameters[0];
            return result;
        }

        public int CASDK2Probe_get_Y(ref double pVal)
        {
            object[] parameters = new object[1];
            parameters[0] = null;
            object objectInstance = __pProbeInstance;
            int result = (int)Convert.ChangeType(objectInstance.GetType().GetMethod("get_Y").Invoke(objectInstance, parameters), typeof(int));
            pVal = (double)parameters[0];
            return result;
        }

        public int CASDK2Probe_get_Z(ref double pVal)
        {
            object[] parameters = new object[1];
            parameters[0] = null;
            object objectInstance = __pProbeInstance;
            int result = (int)Convert.ChangeType(objectInstance.GetType().GetMethod("get_Z").Invoke(objectInstance, parameters), typeof(int));
            pVal = (double)parameters[0];
            return result;
        }

        public int CASDK2Probe_get_RD(ref int pVal)
        {
            object[] parameters = new object[1];
            parameters[0] = null;
            object objectInstance = __pProbeInstance;
            int result = (int)Convert.ChangeType(objectInstance.GetType().GetMethod("get_RD").Invoke(objectInstance, parameters), typeof(int));
            pVal = (int)parameters[0];
            return result;
        }

        public int CASDK2Memory_put_ChannelNO(int newVal)
        {
            // put_ChannelNO is selected by its single int parameter. __pMemoryInstance must
            // already have been filled by CASDK2Ca_get_Memory, which
            // MeasuringProbe_CA410.SetChannelId calls just before this.
            Type[] types = new Type[1];
            types[0] = typeof(int);
            object[] parameters = new object[1];
            parameters[0] = newVal;
            object objectInstance = __pMemoryInstance;
            return (int)Convert.ChangeType(objectInstance.GetType().GetMethod("put_ChannelNO", types).Invoke(objectInstance, parameters), typeof(int));
        }

        /// <summary>
        /// Only an explicit Dispose reaches the destructor routine, and that routine does nothing.
        /// The SDK connection is left open, so AutoDisconnect has to be called separately.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (!A_0)
            {
                return;
            }
            {
                DestructCASDK2NetProxy();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
