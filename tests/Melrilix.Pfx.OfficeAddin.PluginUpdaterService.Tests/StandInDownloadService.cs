// Stand-in for the plug-in download web service (OfficePlugIn.asmx), the product's server, which is not
// here. It answers the two SOAP 1.1 calls of the service's web reference on 127.0.0.1 from what the
// tests put in: the 7z archive per product, application and version, and the products' XML. Anything
// else gets a SOAP fault.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService.Tests
{
    public sealed class StandInDownloadService : IDisposable
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Service = "http://tempuri.org/";

        readonly HttpListener listener = new HttpListener();
        public readonly string Url;
        public readonly ConcurrentDictionary<string, byte[]> Archives = new ConcurrentDictionary<string, byte[]>();
        public readonly ConcurrentDictionary<Guid, string> Products = new ConcurrentDictionary<Guid, string>();

        public StandInDownloadService()
        {
            // Binding port 0 lets the OS pick a free loopback port. The probe is stopped at once
            // so HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The prefix covers the whole root, so the .asmx path in Url, or any other path,
            // reaches Serve.
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Url = "http://127.0.0.1:" + port + "/OfficePlugIn.asmx";
            // A background thread, so a listener still waiting in GetContext does not keep the
            // test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// This is the key Serve builds from a Download_V2 call. For example, product, "Excel" and
        /// "11.0" give "&lt;guid&gt;/Excel/11.0", with the GUID in its default dashed form.
        /// </summary>
        public static string ArchiveKey(Guid product, string appType, string supportedVersion)
        {
            return product + "/" + appType + "/" + supportedVersion;
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // Closing the listener in Dispose makes GetContext throw, which ends this thread.
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                // The first element of the SOAP body is the call: its local name picks the
                // operation and its children are the arguments.
                var call = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                Func<string, string> arg = name => (string)call.Element(Service + name);
                // Both operations take productGuid, so it is parsed before the operation is
                // chosen.
                Guid product = Guid.Parse(arg("productGuid"));
                object result = null;
                if (call.Name.LocalName == "Download_V2")
                {
                    byte[] archive;
                    if (Archives.TryGetValue(ArchiveKey(product, arg("appType"), arg("supportedVersion")), out archive))
                        result = Convert.ToBase64String(archive);
                }
                else if (call.Name.LocalName == "GetProductByProductGuid_V2")
                {
                    string products;
                    if (Products.TryGetValue(product, out products))
                        result = products;
                }
                // A result is wrapped as <Op>Response holding <Op>Result in the service namespace.
                // When nothing is stored for the call, a fault is sent instead.
                var body = result != null
                    ? new XElement(Service + call.Name.LocalName + "Response", new XElement(Service + call.Name.LocalName + "Result", result))
                    : new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", "No plug-in for product " + product));
                byte[] answer = Encoding.UTF8.GetBytes(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body)).ToString());
                // SOAP 1.1 sends a fault with status 500.
                context.Response.StatusCode = result != null ? 200 : 500;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            // Closing stops listening, which ends GetContext and so Serve's loop.
            listener.Close();
        }
    }
}
