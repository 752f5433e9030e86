using System;
using System.Globalization;
using System.Linq;
using MELRILIX.Pfx.MDS.Service.Proxy;
using MELRILIX.Pfx.MDS.Service.Staff;
using MELRILIX.Pfx.MDS.Service.StaffCustomField;
using Xunit;

namespace MELRILIX.Pfx.MDS.Service.Tests
{
    public class StaffTests
    {
        [Fact]
        public void Staff_is_created_in_the_callers_language_and_comes_back_with_state_names_reference_lists_and_field_type_names()
        {
            using (var staff = new StandInService(typeof(StaffService), "http://127.0.0.1:18764/Staff.svc"))
            using (var fields = new StandInService(typeof(StaffCustomFieldService), "http://127.0.0.1:18771/StaffCustomField.svc"))
            {
                Staff.Staff sent = null;
                // The reply holds one address with a state code and one without, so both the
                // lookup and the null left for a missing code are covered.
                staff.On("CreateStaff", args =>
                {
                    sent = (Staff.Staff)args[0];
                    return new Staff.Staff { BaseAddress = new Staff.BaseAddress { Addresses = new Staff.AddressList { new Staff.Address { StateCode = "TX" }, new Staff.Address() } } };
                });
                // The service's own suffix list holds a single OLD entry. The assertions below
                // expect the eight suffixes from the lookup data instead, so the reply's list must
                // be replaced.
                staff.On("GetStaffProfileGeneralReferenceDetails", args => new StaffProfileGRDetails
                {
                    SuffixList = new LuEntityForReferenceDetailsList { new LuEntityForReferenceDetails { Code = "OLD", Name = "from the service" } }
                });
                fields.On("GetStaffCustomFieldDetails", args => new StaffCustomField.StaffCustomField
                {
                    FirmCustomField = new FirmCustomField { CustomFieldDataType = new StaffCustomField.CustomFieldDataType { CustomFieldDataTypeCd = "DATE" } }
                });

                var created = new StaffServiceSIChannel().CreateStaff(new Staff.Staff { Language = "xx" });
                Assert.Equal(CultureInfo.CurrentCulture.Name, sent.Language);
                Assert.Equal("Texas", created.BaseAddress.Addresses[0].StateOrRegion);
                Assert.Null(created.BaseAddress.Addresses[1].StateOrRegion);

                var reference = new StaffServiceSIChannel().GetStaffProfileGeneralReferenceDetails(null, false, Guid.Empty, Guid.Empty);
                Assert.Equal(new[] { "JR", "SR", "II", "III", "MD", "PHD", "CPA", "ESQ" }, reference.SuffixList.Select(s => s.Code));
                Assert.Equal("Jr.", reference.SuffixList[0].Name);
                Assert.Equal("Terminated", reference.StaffStatusList.Single(s => s.Code == "T").Name);

                var type = new StaffCustomFieldServiceSIChannel().GetStaffCustomFieldDetails(Guid.NewGuid()).FirmCustomField.CustomFieldDataType;
                Assert.Equal("Date", type.Name);
                Assert.Equal("Date", type.Description);
            }
        }
    }
}
