/*
 * Tests the service-layer Utilities helpers and the image resource manager. The fault builders
 * look up the stored message for each error code. The custom header helpers are tested over a real
 * WCF round trip on a free loopback port. ReadConfigElement reads a GfxServices.config that the
 * test writes into its base directory. The email filters split on a separator and rejoin the
 * addresses they keep.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Melrilix.Prosystemfx.Common;
using Melrilix.Prosystemfx.Osd.Common;
using Xunit;

namespace Melrilix.Prosystemfx.Osd.Common.Tests
{
    [ServiceContract]
    public interface IEcho
    {
        [OperationContract]
        string Echo();
    }

    public class EchoService : IEcho
    {
        // The service side reads the header the client added.
        public string Echo() => Utilities.GetCustomHeader();
    }

    public class UtilitiesTests
    {
        [Fact]
        public void FaultsCarryTheStoredMessageOfEachCode()
        {
            // The fault holds one detail per code, in the order the codes are given.
            var fault = Utilities.GetValidationfault(new List<string> { ExceptionConstants.Invalid_SecureID, "9999" });
            Assert.Equal("Invalid secure ID.", fault.Detail.Details[0].Message);
            // A code with no stored message shows the code itself.
            Assert.Equal("9999", fault.Detail.Details[1].Message);

            // A system fault carries the text in Detail.ErrorMessage, while the validation
            // exception carries it in Message.
            Assert.Equal("Database exception.", Utilities.GetSystemFault(ExceptionConstants.Database_Exception).Detail.ErrorMessage);
            Assert.Equal("Validation version already exists.", Utilities.GetValidationException(ExceptionConstants.Validation_Version_Already_Exists).Message);
        }

        [Fact]
        public void SecureAuthHeaderTravelsFromClientToService()
        {
            // Binding to port 0 makes the system choose a free port. The port is read and released
            // for the service host.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var address = "http://127.0.0.1:" + port + "/echo";
            var host = new ServiceHost(typeof(EchoService));
            host.AddServiceEndpoint(typeof(IEcho), new BasicHttpBinding(), address);
            host.Open();
            try
            {
                var factory = new ChannelFactory<IEcho>(new BasicHttpBinding(), address);
                var channel = factory.CreateChannel();
                // AddCustomHeader writes to the current operation context, so it must run inside
                // this scope for the header to go with the next call.
                using (new OperationContextScope((IContextChannel)channel))
                {
                    Utilities.AddCustomHeader("token-1");
                    Assert.Equal("token-1", channel.Echo());
                }
                factory.Close();
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void ReadConfigElementFindsThePropertyOfTheServiceLayer()
        {
            var dir = System.AppDomain.CurrentDomain.BaseDirectory;
            // The second property checks that a name containing an apostrophe is still found.
            File.WriteAllText(Path.Combine(dir, "GfxServices.config"),
                "<GfxServiceLayers><serviceLayer name=\"OSD\"><properties><property name=\"conn\">Server=.</property>" +
                "<property name=\"it's\">quoted</property></properties></serviceLayer></GfxServiceLayers>");
            Assert.Equal("Server=.", Utilities.ReadConfigElement("OSD", "conn"));
            Assert.Equal("quoted", Utilities.ReadConfigElement("OSD", "it's"));
        }

        [Fact]
        public void EmailFiltersKeepDropAndDeduplicate()
        {
            var list = new List<string> { "melrilix.com" };
            Assert.Equal("a@melrilix.com;c@melrilix.com",
                Utilities.FilterWhiteListDomainEmails(true, "a@melrilix.com;b@other.org;c@melrilix.com", list, ';'));
            Assert.Equal("b@other.org", Utilities.RemoveBlackListDomainEmails(true, "a@melrilix.com;b@other.org", list, ';'));
            // With the flag false, the addresses come back unchanged.
            Assert.Equal("a@x.org;b@y.org", Utilities.FilterWhiteListDomainEmails(false, "a@x.org;b@y.org", list, ';'));
            Assert.Equal("c@z.org", Utilities.RemoveDuplicateReference("a@x.org;b@y.org", "b@y.org; c@z.org", ';'));
            // An empty second list gives an empty string.
            Assert.Equal("", Utilities.RemoveDuplicateReference("a@x.org", "", ';'));
        }

        [Fact]
        public void ImagesComeAsPngStreams()
        {
            using (var image = PfxImageResourceManager.Instance().GetImage("IMAGE_MELRILIX_LOGO"))
            {
                var signature = new byte[4];
                image.Read(signature, 0, 4);
                // These are the first four bytes of the PNG file signature.
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, signature);
            }
            // An unknown name gives null rather than an exception.
            Assert.Null(PfxImageResourceManager.Instance().GetImage("unknown"));
        }
    }
}
