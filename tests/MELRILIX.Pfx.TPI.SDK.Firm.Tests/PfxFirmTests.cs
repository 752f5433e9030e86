/*
 * Checks the lookup lists that PfxFirm returns for a fixed session. Each getter must give its own
 * list. Business units are scoped by office id, and custom client sub types by custom type name.
 * The CCW wrapper must return the same data as interface arrays once a session is set, and fail
 * before that.
 */
using System;
using System.Linq;
using MELRILIX.Pfx.TPI.SDK.Interfaces;
using Xunit;

namespace MELRILIX.Pfx.TPI.SDK.Firm.Tests
{
    /// <summary>
    /// Sign-in is refused without the integrator licence-key file (see the Security tests), so these begin
    /// behind it with a session the test sets, as the CCW's SetSessionGuid does.
    /// </summary>
    public class PfxFirmTests
    {
        const string Session = "5d7f3a2e-9c41-4b8e-a6d0-1f2e3c4b5a69";
        /// <summary>
        /// The office id the business-unit lookups are scoped to; the empty Guid is expected to
        /// give no units.
        /// </summary>
        static readonly Guid MainOffice = new Guid("0B0C6A8E-5A43-4D8E-9C1E-2F4B6D8A1C01");

        /// <summary>
        /// Reduces a lookup list to its names, so each assertion compares order and content at
        /// once.
        /// </summary>
        static string[] Names(System.Collections.Generic.IEnumerable<IFirmLookup> list)
        {
            return list.Select(e => e.Name).ToArray();
        }

        [Fact]
        public void ReadsEachLookupListOfItsOwnKind()
        {
            var firm = new PfxFirm(Session);
            Assert.Equal(new[] { "Work", "Personal" }, Names(firm.GetFirmEmailTypes()));
            Assert.Equal(new[] { "Business", "Home" }, Names(firm.GetFirmAddressTypes()));
            Assert.Equal(new[] { "Office", "Mobile" }, Names(firm.GetFirmPhoneTypes()));
            Assert.Equal(new[] { "Work" }, Names(firm.GetFirmInstantMessengerTypes()));
            Assert.Equal(new[] { "Skype" }, Names(firm.GetAllFirmInstantMessengerProviders()));
            Assert.Equal(new[] { "Main office", "Branch" }, Names(firm.GetAllOffices()));
            // Countries and business codes are checked by Id rather than by name.
            Assert.Equal("US", firm.GetAllCountries()[0].Id);
            Assert.Equal(new[] { "New York", "Ontario" }, Names(firm.GetAllStateProvinces()));
            Assert.Equal(new[] { "Partner", "Manager" }, Names(firm.GetClientStaffAssignmentTypes()));
            Assert.Equal(new[] { "401(k)", "Defined benefit" }, Names(firm.GetEmployeePlanSubEntityTypes()));
            Assert.Equal(new[] { "Mr.", "Ms." }, Names(firm.GetAllHonorifics()));
            Assert.Equal(new[] { "Jr.", "Sr." }, Names(firm.GetAllSuffix()));
            Assert.Equal(new[] { "General", "Limited" }, Names(firm.GetAllPartnershipTypes()));
            Assert.Equal("541211", firm.GetAllBusinessCodes().Single().Id);
            Assert.Equal(new[] { "Full time", "Seasonal" }, Names(firm.GetAllHireTypes()));
            Assert.Equal(new[] { "Hourly", "Salaried" }, Names(firm.GetAllSalaryTypes()));
            Assert.Equal(new[] { "Tax team" }, Names(firm.GetAllTeams()));
            Assert.Equal(new[] { "Administrators", "Staff" }, Names(firm.GetSecurityGroups()));
        }

        [Fact]
        public void ScopesBusinessUnitsByOfficeAndSubTypesByCustomType()
        {
            var firm = new PfxFirm(Session);
            Assert.Equal(new[] { "Tax services", "Advisory" }, Names(firm.GetBusinessUnits(MainOffice)));
            // An unknown scope gives an empty list, not null or an exception. The same holds for
            // the unknown custom type below.
            Assert.Empty(firm.GetBusinessUnits(Guid.Empty));
            Assert.Equal(new[] { "Homeowners association" }, Names(firm.GetFirmCustomClientSubType("Association")));
            Assert.Empty(firm.GetFirmCustomClientSubType("Club"));
        }

        [Fact]
        public void TheCcwGivesTheListsAsInterfaceArrays()
        {
            var firm = new CCW.PfxFirm();
            // Before SetSessionGuid the CCW instance has no session, and the call is expected to
            // throw NullReferenceException.
            Assert.Throws<NullReferenceException>(() => firm.GetAllOffices());
            firm.SetSessionGuid(Session);
            IFirmOffice[] offices = firm.GetAllOffices();
            Assert.Equal("Branch", offices[1].Name);
            Assert.Equal(new[] { "Active", "Terminated" }, firm.GetAllStaffStatus().Select(s => s.Name).ToArray());
            Assert.Equal(new[] { "Tax", "Audit" }, firm.GetAllFirmDepartments().Select(s => s.Name).ToArray());
            Assert.Equal("Association", firm.GetAllFirmCustomClientTypes().Single().Name);
            // Skip(1) drops "Tax services" and leaves the second unit, matching the PfxFirm test
            // above.
            Assert.Equal(new[] { "Advisory" }, firm.GetBusinessUnits(MainOffice).Skip(1).Select(b => b.Name).ToArray());
        }
    }
}
