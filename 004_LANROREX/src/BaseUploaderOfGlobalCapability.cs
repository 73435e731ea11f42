/*
 * Keeps a registry of call traces keyed by display id for one API device. Upload has each trace
 * upload itself to the device given at construction and then records it, and the two getters read
 * that same registry.
 */
namespace LANROREX
{
    using System.Collections.Generic;

    public abstract class BaseUploaderOfGlobalCapability
    {
        public virtual void Upload(List<ICallTrace> callTraces)
        {
            foreach(var callTrace in callTraces)
            {
                callTrace.UploadSelf(_apiDevice);
                // Traces that share a display id overwrite each other, so the last one uploaded
                // wins. A trace whose UploadSelf throws is never stored.
                _callTraces[callTrace.GetDisplayId()] = callTrace;
            }
        }

        public virtual ICallTrace GetCallTrace(uint displayId)
        {
            ICallTrace callTrace = null;
            if(_callTraces.ContainsKey(displayId))
            {
                callTrace = _callTraces[displayId];
            }
            return callTrace;
        }

        public virtual Dictionary<uint, ICallTrace> GetCallTraces()
        {
            return _callTraces;
        }

        protected BaseUploaderOfGlobalCapability(IApiDevice apiDevice)
        {
            _apiDevice = apiDevice;
            _callTraces = new Dictionary<uint, ICallTrace>();
        }

        protected IApiDevice _apiDevice;
        protected Dictionary<uint, ICallTrace> _callTraces;

    }
}
