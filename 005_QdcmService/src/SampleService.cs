using Talvavan.RALDALIN.Tools.Framework;
using System;

namespace QdcmService
{
    public class SampleService : Service
    {
        #region BaseClass Methods
        public SampleService()
            : base()
        {
            // The name is set before any intent is handled.
            Name = "Sample Service"; // should be the same as the class name
        }

        protected override void RegisterHandlers()
        {
            SetIntentHandler("SET_SAMPLE_STRING", HandleIntent);
        }

        protected override void RegisterDataTypes()
        {
            SetDataType("SET_SAMPLE_STRING", "string", typeof(string));
        }
        #endregion

        /// <summary>
        /// If needed to do service specific initialization before accepting any intents, do it here
        /// </summary>
        private void Initialize()
        {
        }

        /// <summary>
        /// Handles all the intents received by this service.
        /// </summary>
        /// <param name="intent"> Received intent</param>
        private void HandleIntent(Intent intent)
        {
            // A null intent is ignored and gets no response.
            if (intent == null)
                return;

            string action = intent.Action;
            string value = null,  response = null;

            // The action is matched ignoring case, so "set_sample_string" is handled too. A
            // missing or non-string "string" value leaves the intent without a "response".
            if (action.Equals("SET_SAMPLE_STRING", StringComparison.InvariantCultureIgnoreCase))
            {
                value = intent.GetData("string") as string;
                if (value != null)
                {
                    response = "[Sample Service] RECV:" + value;
                    Console.WriteLine(response);
                    intent.SetData("response", response);
                }
            }
        }

        #region Default Dispose Method
        public sealed override void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) method
            Dispose(true);
            GC.SuppressFinalize(this); 
        }

        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion


    }
}
