using System.Linq;
using MELRILIX.Pfx.MDS.Service.Proxy;
using MELRILIX.Pfx.MDS.Service.ReferenceData;
using Xunit;

namespace MELRILIX.Pfx.MDS.Service.Tests
{
    public class ReferenceDataTests
    {
        [Fact]
        public void Localized_lookups_come_from_the_lookup_data_and_the_others_from_the_service()
        {
            using (var reference = new StandInService(typeof(ReferenceDataService), "http://127.0.0.1:18765/ReferenceData.svc"))
            {
                reference.On("GetAllPositions", args => new PositionList { new Position(), new Position() });
                var proxy = new ReferenceDataServiceSIChannel();

                var us = proxy.GetAllCountries().Single(c => c.Code == "US");
                Assert.Equal("United States", us.Name);
                Assert.Equal("USA", us.Abbreviation);

                Assert.Equal(new[] { "Contract", "Full time", "Part time" }, proxy.GetAllHireTypes().Select(h => h.Name));

                var suffixes = proxy.GetAllSuffix();
                Assert.Equal(new[] { "JR", "SR", "II" }, suffixes.Take(3).Select(s => s.Code));
                Assert.Equal(new byte[] { 1, 2, 3 }, suffixes.Take(3).Select(s => s.DisplaySeqNo));
                Assert.Equal("Jr.", suffixes[0].Name);

                Assert.Empty(reference.Calls);
                Assert.Equal(2, proxy.GetAllPositions().Count);
                Assert.Equal(new[] { "GetAllPositions" }, reference.Calls);
            }
        }
    }
}
