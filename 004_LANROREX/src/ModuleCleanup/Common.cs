using System;
using System.Collections.Generic;

namespace ModuleCleanup
{
    /// <summary>
    /// Stack of handlers which are all invoked as soon as the current
    /// appdomain is unloaded or the process exits.
    /// </summary>
    class ModuleUninitializer : System.Collections.Stack
    {
        /// <summary>
        /// Shared by every instance; AddHandler and SingletonDomainUnload both lock on it, so
        /// handlers are not pushed while the stack is being walked.
        /// </summary>
        static private object @lock;   // static locker to achieve thread safety
        internal static ModuleUninitializer _ModuleUninitializer;  // singleton instance

        /// <summary>
        /// Pushes a handler onto the stack inside a constrained region, so the lock is always released.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            // Monitor.Enter sets this flag only once the lock is really held, so the finally block
            // releases it only when it was taken.
            bool WorkaroundSoUsingWorksAsCantAssignToParams = false;
            // Marks the try/finally as a constrained region so the finally block is prepared ahead
            // and runs even under thread aborts or low memory.
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(@lock, ref WorkaroundSoUsingWorksAsCantAssignToParams);

                // prepare the delegate so it can be called later without further allocations
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);   // add to stack the callback we want to call when we are done
            }
            finally
            {
                if (WorkaroundSoUsingWorksAsCantAssignToParams)
                {
                    System.Threading.Monitor.Exit(@lock);
                }
            }
        }

        // static ctor which creates the lock and the singleton
        [System.Security.SecurityCritical]
        static ModuleUninitializer()
        {
            // The lock must exist before the singleton is built, because registering handlers
            // locks on it.
            @lock = new object();   // explicitly initialize the object named 'lock'
            _ModuleUninitializer = new ModuleUninitializer();  // explicitly init singleton
        }
        
        // hooks the unload handler up to the domain unload and process exit events
        [System.Security.SecuritySafeCritical] ModuleUninitializer():
            base()
        {
            // One delegate instance is used for both events, so a handler can run twice when both
            // domain unload and process exit fire.
            EventHandler handler = SingletonDomainUnload;

            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        /// <summary>                                                                             
        /// Invokes every registered handler while holding the lock.
        /// </summary>                                                                            
        [System.Security.SecurityCritical]
        [System.Runtime.ConstrainedExecution.PrePrepareMethod]
        void SingletonDomainUnload(Object source, EventArgs arguments)
        {
            bool WorkaroundSoUsingWorksAsCantAssignToParams = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(@lock, ref WorkaroundSoUsingWorksAsCantAssignToParams);

                // Enumerating a Stack yields the latest pushed handler first, so handlers run in
                // reverse order of registration.
                foreach (EventHandler handler in this)
                {
                    // An exception from one handler stops the loop and the later handlers are not
                    // called; the lock is still released by the finally block.
                    handler(source, arguments);
                }
            }
            finally
            {
                if (WorkaroundSoUsingWorksAsCantAssignToParams)
                {
                    // releasing the lock
                    System.Threading.Monitor.Exit(@lock);
                }
            }
        }
    }

    /// <summary> Exception error thrown when Domain is unloaded with OpenMP Workers still alive</summary>
    [Serializable()]
    class OpenMPWithMultipleAppdomainsException : System.Exception
    {
        /// <summary>
        /// Serialization constructor, needed so the exception can cross appdomain boundaries.
        /// </summary>
        protected OpenMPWithMultipleAppdomainsException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        public OpenMPWithMultipleAppdomainsException() { }
    }
}
