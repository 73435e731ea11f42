using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace CrtImplementationDetails
{
  // 
  // AppDomainSingleton
  // 
  // A Singleton class that creates an unique and properly initialized
  // instance per AppDomain
  //
  class ModuleUninitializer : System.Collections.Stack
  {
    static object m_Lock;
    internal static ModuleUninitializer _ModuleUninitializer;     
    [System.Security.SecuritySafeCritical]
    internal void AddHandler(EventHandler handler)
    {
      bool lockTaken = false;
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
        RuntimeHelpers.PrepareConstrainedRegions();
        // The lock guards the stack because handlers may be added while unload is already running
        // them.
        Monitor.Enter(m_Lock, ref lockTaken);
        // Prepares the handler in advance so it can still run during domain unload or process
        // exit.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
        Push(handler);
      }
      finally
      {
        if (lockTaken)
          Monitor.Exit(m_Lock);
      }
    }
    // Explicit static constructor to tell C# compiler
    // not to mark type as beforefieldinit
    [System.Security.SecurityCritical]
    static ModuleUninitializer()
    {
      m_Lock = new object();
      // Created in the static constructor so each AppDomain gets exactly one instance, and the
      // unload hooks are set up before any handler is added.
      _ModuleUninitializer = new ModuleUninitializer();
    }
    // Empty Private constructor to prevent multiple instances.
    [System.Security.SecuritySafeCritical]
    private ModuleUninitializer() 
    {
      // Hook the AppDomain unload event
      EventHandler ev = new EventHandler(SingletonDomainUnload);
      // Both events share one handler, so in the default domain the handlers may run more than
      // once.
      System.AppDomain.CurrentDomain.DomainUnload += ev;
      System.AppDomain.CurrentDomain.ProcessExit += ev;
    }

    /// <summary>
    /// Invokes all eh in this AppDomain
    /// </summary>
    [System.Security.SecurityCritical]
    [PrePrepareMethod]
    private void SingletonDomainUnload(object source, EventArgs arguments)
    {
      bool lockTaken = false;
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
        RuntimeHelpers.PrepareConstrainedRegions();
        Monitor.Enter(m_Lock, ref lockTaken);
        // Stack enumeration is last in, first out, so handlers run in the reverse order of
        // registration.
        foreach (EventHandler eh in this)
        {
          eh(source, arguments);
        }
      }
      finally
      {
        if (lockTaken)
          Monitor.Exit(m_Lock);
      }
    }
  }

  /// <summary>
  /// Exception class used to signal the user there are issues with
  /// OpenMP when used with multiple AppDomains.
  /// 
  /// This exception can easily be avoided if the assemblies that use
  /// OpenMP are loaded via LoadFrom or via the LoaderOptimization.MultiDomainHost
  /// </summary>
  [Serializable]
  class OpenMPWithMultipleAppdomainsException : Exception
  {
    /// <summary>
    /// Serialization constructor, needed so the exception can cross AppDomain boundaries.
    /// </summary>
    protected OpenMPWithMultipleAppdomainsException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
    {
    }
    public OpenMPWithMultipleAppdomainsException ()
    {
    }
  }
}
