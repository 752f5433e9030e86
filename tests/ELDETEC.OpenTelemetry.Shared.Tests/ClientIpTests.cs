/*
 * Checks IPAddressHelper.GetClientIpAddress in the two hosting modes it reads. One is a WCF
 * operation, self-hosted on a free loopback port and called through a channel; the other is an
 * ASP.NET HttpContext built from the fake WorkerRequest. In both, a forwarded-for header wins over
 * the connection's remote address.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web;
using ELDETEC.OpenTelemetry.Shared.Util;
using Xunit;

namespace ELDETEC.OpenTelemetry.Shared.Tests
{
    [ServiceContract]
    public interface IClientIp
    {
        [OperationContract]
        string ClientIp();
    }

    public class ClientIpService : IClientIp
    {
        public string ClientIp() => IPAddressHelper.GetClientIpAddress();
    }

    public class ClientIpTests
    {
        [Fact]
        public void WcfServiceSeesForwardedHeaderElseRemoteEndpoint()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var uri = new Uri($"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/ip");
            listener.Stop();

            using (var host = new ServiceHost(typeof(ClientIpService), uri))
            {
                host.AddServiceEndpoint(typeof(IClientIp), new BasicHttpBinding(), "");
                host.Open();
                var factory = new ChannelFactory<IClientIp>(new BasicHttpBinding(), new EndpointAddress(uri));
                var channel = factory.CreateChannel();

                Assert.Equal("127.0.0.1", channel.ClientIp());
                // The scope makes OperationContext.Current belong to this channel, so the header
                // property set below goes only with calls made inside it.
                using (new OperationContextScope((IContextChannel)channel))
                {
                    var request = new HttpRequestMessageProperty();
                    // Both the underscore spelling here and the hyphen spelling below must be read
                    // as forwarded-for headers.
                    request.Headers["X_FORWARDED_FOR"] = "203.0.113.7";
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = request;
                    Assert.Equal("203.0.113.7", channel.ClientIp());
                }
                using (new OperationContextScope((IContextChannel)channel))
                {
                    var request = new HttpRequestMessageProperty();
                    request.Headers["X-Forwarded-For"] = "198.51.100.9";
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = request;
                    Assert.Equal("198.51.100.9", channel.ClientIp());
                }
                factory.Close();
            }
        }

        [Fact]
        public void AspNetPrefersForwardedForThenRemoteAddrElseZeros()
        {
            try
            {
                HttpContext.Current = new HttpContext(new WorkerRequest("10.1.2.3", "203.0.113.7"));
                Assert.Equal("203.0.113.7", IPAddressHelper.GetClientIpAddress());

                // With no forwarded header, the request's remote address is returned.
                HttpContext.Current = new HttpContext(new WorkerRequest("10.1.2.3", null));
                Assert.Equal("10.1.2.3", IPAddressHelper.GetClientIpAddress());
            }
            finally
            {
                HttpContext.Current = null;
            }
            Assert.Equal("0.0.0.0", IPAddressHelper.GetClientIpAddress());
        }
    }
}
