/*
 * Checks two framework behaviours through Intent alone. An EXPORT_SERVICE_LIST intent with a
 * filename writes an XML document whose root is services, while the same action without one ends
 * in Error. Setting Status once raises StatusChanged for every handler that subscribed.
 */
using System.IO;
using System.Xml.Linq;
using Talvavan.RALDALIN.Tools.Framework;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    public class FrameworkTests
    {
        [Fact]
        public void ExportServiceListWritesTheRegisteredServices()
        {
            // Called before any intent runs, so the framework exists when the export is asked for.
            MainFrame.Get();
            string file = Path.Combine(Path.GetTempPath(), "services-test.xml");
            var intent = new Intent { Action = "EXPORT_SERVICE_LIST" };
            intent.SetData("filename", file);
            intent.Run();
            Assert.NotEqual(IntentStatus.Error, intent.Status);
            Assert.Equal("services", XDocument.Load(file).Root.Name.LocalName);

            // No filename data is set here, and the status must come back as Error.
            var bad = new Intent { Action = "EXPORT_SERVICE_LIST" };
            bad.Run();
            Assert.Equal(IntentStatus.Error, bad.Status);
        }

        [Fact]
        public void StatusChangedReachesEachOfTwoSubscribers()
        {
            // The count of 2 is released only when both handlers have signalled; Wait returns
            // false if that has not happened within 5000 ms.
            var both = new System.Threading.CountdownEvent(2);
            var intent = new Intent();
            intent.StatusChanged += (s, e) => both.Signal();
            intent.StatusChanged += (s, e) => both.Signal();
            intent.Status = IntentStatus.Done;
            Assert.True(both.Wait(5000));
        }
    }
}
