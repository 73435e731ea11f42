using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.UI;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Talvavan.RALDALIN.Tools.Tests
{
    /// <summary>
    /// The program, started once for the whole run as Program.Main starts it, on a UI thread of its
    /// own. Its window stays open: the program's notifications reach controls through Invoke on the
    /// thread that built them, so every test that builds controls or sends notifications runs on
    /// this one thread ([UiFact]), and waits there serve its messages.
    /// </summary>
    internal static class Ui
    {
        private static MainForm sWindow;

        internal static MainForm Window
        {
            get
            {
                lock (typeof(Ui))
                {
                    if (sWindow == null)
                    {
                        var ui = new Thread(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));
                        ui.SetApartmentState(ApartmentState.STA);
                        ui.IsBackground = true;
                        ui.Start();
                        for (int i = 0; i < 300 && sWindow == null; i++)
                        {
                            Thread.Sleep(100);
                            sWindow = Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible);
                        }
                    }
                    return sWindow;
                }
            }
        }

        /// <summary>Waits for what another thread does, serving this thread's messages meanwhile.</summary>
        internal static bool WaitFor(Func<bool> done, int timeout = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > timeout)
                    return false;
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return true;
        }
    }

    /// <summary>A fact that runs on the program's UI thread.</summary>
    [XunitTestCaseDiscoverer("Talvavan.RALDALIN.Tools.Tests.UiFactDiscoverer", "Talvavan.RALDALIN.Tools.Tests")]
    public sealed class UiFactAttribute : FactAttribute
    {
    }

    public sealed class UiFactDiscoverer : IXunitTestCaseDiscoverer
    {
        private readonly IMessageSink mSink;

        public UiFactDiscoverer(IMessageSink sink)
        {
            mSink = sink;
        }

        public IEnumerable<IXunitTestCase> Discover(ITestFrameworkDiscoveryOptions options, ITestMethod method, IAttributeInfo attribute)
        {
            yield return new UiTestCase(mSink, options.MethodDisplayOrDefault(), options.MethodDisplayOptionsOrDefault(), method);
        }
    }

    public sealed class UiTestCase : XunitTestCase
    {
        [Obsolete("For the runner's de-serializer only.")]
        public UiTestCase()
        {
        }

        public UiTestCase(IMessageSink sink, TestMethodDisplay display, TestMethodDisplayOptions options, ITestMethod method)
            : base(sink, display, options, method)
        {
        }

        public override Task<RunSummary> RunAsync(IMessageSink sink, IMessageBus bus, object[] arguments, ExceptionAggregator aggregator, CancellationTokenSource cancellation)
        {
            var result = new TaskCompletionSource<RunSummary>();
            Ui.Window.BeginInvoke(new Action(() =>
                base.RunAsync(sink, bus, arguments, aggregator, cancellation).ContinueWith(run =>
                {
                    if (run.IsFaulted)
                        result.SetException(run.Exception.InnerExceptions);
                    else
                        result.SetResult(run.Result);
                }, TaskContinuationOptions.ExecuteSynchronously)));
            return result.Task;
        }
    }
}
