/*
 * Runs a local TCP command server on one background thread. Each client sends XML text line by
 * line up to a line reading "<EOM>". The text is parsed with DTDs prohibited and handed to
 * IntentBuilder.RunXml. The resulting QdcmResponse is serialized back as XML, and then the
 * connection is closed. Clients are served one after another. The listener, string buffer and
 * IntentBuilder are created once and reused for every connection.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using System.Xml.Linq;

using LOG = Talvavan.RALDALIN.Tools.Framework.LOG;


namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// QdcmServer is to accept external commands via TCP communication
    /// </summary>
    class QdcmServer
    {
        /// <summary>
        /// Private, so the only instances are the ones Start() creates and hands to their own
        /// thread.
        /// </summary>
        private QdcmServer()
        {
            // Do nothing
        }

        /// <summary>
        /// Returns as soon as the thread is started, so the log line appears even if binding fails
        /// later on the new thread. The thread is a background thread and does not keep the process
        /// alive at exit.
        /// </summary>
        public static void Start()
        {
            var svr = new QdcmServer();
            var thd = new System.Threading.Thread(svr.Run);
            thd.Name = "QdcmServer";
            thd.IsBackground = true;
            thd.Start();

            LOG.Info("QDCM", "QdcmServer is running.");
        }

        private void Run()
        {
            // Fixed loopback endpoint: only processes on the same machine can connect, on port
            // 1234.
            int port = 1234;
            string ip = "127.0.0.1";

            Start(ip, port);
        }

        private void Start(string ip, int port)
        {
            //
            // Initialization
            //
            var addr = System.Net.IPAddress.Parse(ip);
            var listener = new TcpListener(addr, port);

            //
            // Run daemon
            //
            StringBuilder sb = new StringBuilder();
            IntentBuilder ib = new IntentBuilder();
            QdcmResponseCode code;

            // If Start fails, for example because the port is already taken, the thread logs the
            // message and ends, and no commands are served after that.
            try
            {
                PrintMsg("Listening...");
                listener.Start();
            }
            catch (Exception ex)
            {
                PrintMsg("Failed" + ex.Message);

                return;
            }

            code = QdcmResponseCode.OK;

            // The loop never exits. Each client is read, handled, answered and closed before the
            // next AcceptTcpClient, so a slow client holds up every later one.
            while (true)
            {
                //
                // Read xml formatted command
                //
                TcpClient client = listener.AcceptTcpClient();
                // The buffer is shared across connections and must be cleared so text from the
                // previous request is not carried over.
                sb.Clear();

                NetworkStream stream = client.GetStream();
                // A client that sends nothing for 5 seconds ends its request there (ReadLine): it
                // gets the failure response, its connection closes and the server listens on.
                stream.ReadTimeout = 5000;
                var sr = new StreamReader(stream, Encoding.UTF8);

                string line = ReadLine(sr);
                // Lines are joined with no separator and blank lines are dropped. A line exactly
                // equal to "<EOM>" ends the request, as does null at end of stream or on timeout.
                // For example, "<a>", "", "</a>", "<EOM>" gives "<a></a>".
                while (line != null && line != XML_EOM)
                {
                    if (line != string.Empty)
                    {
                        sb.Append(line);

                        // If data is larger than 10kb, it's invalid!
                        if (sb.Length >= 10240)
                        {
                            // Reading stops once 10240 characters have been gathered, and the text
                            // collected so far still goes to the parser below.
                            code = QdcmResponseCode.InvalidFile;
                            break;
                        }
                    }

                    line = ReadLine(sr);
                }

                //
                // Operate with xml formatted command
                //
                string data = sb.ToString();
                QdcmResponse resp = null;
                try
                {
                    XDocument xdoc;
                    // A document containing a DTD makes the reader throw, and so does empty or
                    // cut-off text. Both land in the catch and produce an Error response.
                    var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    using (var xr = XmlReader.Create(new StringReader(data), settings))
                    {
                        xdoc = XDocument.Load(xr);
                    }
                    resp = ib.RunXml(xdoc);
                }
                catch (Exception ex)
                {
                    LOG.Trace("QdcmServer", ex);
                    resp = null;
                    code = QdcmResponseCode.Error;
                }

                // resp is null when RunXml returned null or anything above threw. The client then
                // gets a failure message carrying the current code.
                if (resp == null)
                {
                    resp = new QdcmResponse()
                    {
                        Code = code,
                        Message = "Failed to execute command",
                    };
                }

                //
                // Response
                //
                var msg = BuildResponse(resp);
                // The whole reply is written and flushed before the writer is closed.
                var sw = new StreamWriter(stream, Encoding.UTF8);
                sw.AutoFlush = true;
                sw.Write(msg.ToString());
                sw.Flush();

                //
                // Release resource
                //
                sw.Close();
                // Closing the writer has already closed the network stream beneath it. The reader
                // and the client are closed afterwards.
                sr.Close();
                client.Close();
            }
        }

        private QdcmResponseCode ParseXmlCommand(XDocument xdoc)
        {
            if (xdoc == null)
                return QdcmResponseCode.InvalidFile;

            var rnode = xdoc.Root;
            if (rnode.Name != "workflow")
            {
                // Not supported
                return QdcmResponseCode.NotSupported;
            }

            var nodeId = rnode.Element("id");
            var nodeSet = rnode.Element("settings");

            ProbeVM pvm = ProbeVM.Get();
            bool succ = pvm.LoadSetting(nodeSet);
            if (!succ)
            {
                return QdcmResponseCode.DeviceError;
            }

            string id = nodeId.Value;
            switch (id)
            {
                case "WORKFLOW_WHITE_POINT":
                    {
                        var wpvm = WhitePointVM.Get();
                        wpvm.RunCalibration(true);
                    }
                    break;
            }

            return QdcmResponseCode.OK;
        }

        /// <summary>
        /// The request's next line, or null once the read times out, as if the client had closed
        /// its side.
        /// </summary>
        private static string ReadLine(StreamReader sr)
        {
            try
            {
                return sr.ReadLine();
            }
            catch (IOException ex)
            {
                LOG.Trace(STAG, ex);
                return null;
            }
        }

        private void PrintMsg(string msg)
        {
            LOG.Info(STAG, msg);
        }

        /// <summary>
        /// XmlFunc turns the response into an element, which is wrapped in a document with a UTF-8
        /// declaration marked standalone.
        /// </summary>
        private XDocument BuildResponse(QdcmResponse resp)
        {
            var elem = XmlFunc.SerializeXml(resp);
            var xdoc = new XDocument(
                new XDeclaration("1.0", "utf-8", "true"),
                elem);
            return xdoc;
        }

        const string STAG = "QdcmServer";

        // constants
        const string XML_EOM = "<EOM>";
    }

    /// <summary>
    /// A new QdcmResponse reports OK with an empty message until its properties are set.
    /// </summary>
    [Serializable]
    public class QdcmResponse
    {
        public QdcmResponseCode Code { get; set; } = QdcmResponseCode.OK;
        public string Message { get; set; } = string.Empty;
    }
}
