/*
 * Checks the MDS client proxies without their real services: spouse-name splitting, the conversion
 * of service dates to local time, and recovery after a failed call. The recovery tests first call
 * with nothing listening and expect a CommunicationException. They then host a StandInService at
 * the same address and expect the same proxy object to reach it.
 */
using System;
using System.ServiceModel;
using MELRILIX.Pfx.MDS.Service.Client;
using MELRILIX.Pfx.MDS.Service.FileStreaming;
using MELRILIX.Pfx.MDS.Service.Proxy;
using Xunit;

namespace MELRILIX.Pfx.MDS.Service.Tests
{
    public class LocalTests
    {
        [Theory]
        [InlineData("Mary Ann", "Smith, Jr.", "Mary", "Ann", "Smith", "JR")]
        [InlineData("Mary", "Smith PHD", "Mary", null, "Smith", "PHD")]
        [InlineData(" Mary, ", "Van Dyke", "Mary,", null, "Van Dyke", null)]
        public void A_spouse_name_is_split_into_first_middle_last_and_suffix(string first, string last, string f, string m, string l, string suffix)
        {
            // Row traces: "Mary Ann" splits into first and middle, and ", Jr." becomes suffix
            // "JR"; "PHD" comes off the last name; outer spaces are trimmed, the comma stays on
            // "Mary," and "Van Dyke" stays whole with no suffix.
            var name = new ClientServiceSIChannel().GetFormattedSpouseName(first, last);
            Assert.Equal(new[] { f, m, l, suffix }, new[] { name.FirstName, name.MiddleName, name.LastName, name.SuffixCode });
        }

        [Fact]
        public void Service_dates_are_turned_into_local_time_except_the_empty_date_markers()
        {
            // A client east of UTC, where turning the minimum date into local time moves it.
            var zone = Environment.GetEnvironmentVariable("TZ");
            // TimeZoneInfo.Local reads TZ on Unix-like systems; clearing the cached data makes it
            // reread the zone, and finally restores both.
            Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
            TimeZoneInfo.ClearCachedData();
            try
            {
                var utc = new DateTime(2024, 3, 1, 12, 0, 0, DateTimeKind.Utc);
                // Tokyo is UTC+9, so 12:00 UTC is expected as 21:00 local.
                Assert.Equal(utc.ToLocalTime(), DateTimeHelper.GetUTCDateTime(utc));
                Assert.Equal(DateTimeHelper.defaultDBDateTime, DateTimeHelper.GetUTCDateTime(DateTimeHelper.defaultDBDateTime));
                Assert.Equal(DateTime.MinValue, DateTimeHelper.GetUTCDateTime(DateTime.MinValue));
                Assert.Equal(DateTime.MinValue, DateTimeHelper.SetUTCDateTime(DateTime.MinValue));
                Assert.Equal(DateTimeHelper.defaultDBDateTime, DateTimeHelper.SetUTCDateTime(DateTimeHelper.defaultDBDateTime));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void A_failed_call_drops_the_channel_and_the_next_call_reaches_the_service()
        {
            var proxy = new ClientServiceSIChannel();
            // Nothing listens on port 18760 yet.
            Assert.ThrowsAny<CommunicationException>(() => proxy.IsDuplicateClient("C1", "0"));
            using (var clients = new StandInService(typeof(ClientService), "http://127.0.0.1:18760/Client.svc"))
            {
                clients.On("IsDuplicateClient", args => (string)args[0] == "C1");
                Assert.True(proxy.IsDuplicateClient("C1", "0"));
                Assert.False(proxy.IsDuplicateClient("C2", "0"));
            }
        }

        [Fact]
        public void A_failed_page_download_drops_the_channel_and_the_next_page_reaches_the_service()
        {
            var proxy = new FileStreamingSIChannel();
            var channel = proxy.Channel;
            Assert.ThrowsAny<CommunicationException>(() => proxy.DownloadFile(0, 4, "A1"));
            // The failed call must leave the proxy holding a different channel object.
            Assert.NotSame(channel, proxy.Channel);
            using (var files = new StandInService(typeof(FileStreamingType), "http://127.0.0.1:18774/FileStreaming.svc"))
            {
                files.On("DownloadFile", args => new byte[] { 1, 2, 3, 4 });
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, proxy.DownloadFile(0, 4, "A1"));
            }
        }
    }
}
