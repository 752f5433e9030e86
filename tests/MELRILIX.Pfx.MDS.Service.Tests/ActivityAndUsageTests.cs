/*
 * Opens three StandInService hosts on fixed local ports and calls them through the client proxies:
 * an activity log entry, an asynchronous usage query and a staff lookup. Each host answers with
 * the lambda given to On and records the names of the operations called, which the test compares
 * at the end.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELRILIX.Pfx.MDS.DataContracts;
using MELRILIX.Pfx.MDS.Service.ActivityLog;
using MELRILIX.Pfx.MDS.Service.Common;
using MELRILIX.Pfx.MDS.Service.Proxy;
using MELRILIX.Pfx.MDS.Service.Usage;
using Xunit;

namespace MELRILIX.Pfx.MDS.Service.Tests
{
    public class ActivityAndUsageTests
    {
        [Fact]
        public void Activity_entries_usage_and_dashboard_staff_go_through_their_services()
        {
            const string commonAddress = "http://127.0.0.1:18773/Common.svc";
            using (var log = new StandInService(typeof(ActivityLogService), "http://127.0.0.1:18767/ActivityLog.svc"))
            using (var usage = new StandInService(typeof(UsageService), "http://127.0.0.1:18768/Usage.svc"))
            using (var common = new StandInService(typeof(CommonService), commonAddress))
            {
                // The reply is the entry that was sent, taken from args[0].
                log.On("CreateActivityLogEntry", args => args[0]);
                usage.On("GetApplicationUsageForTheDay", args => new UsageDataObject());
                common.On("GetAllStaffForTeamCriteriaInfo", args => new List<TeamStaffInfo> { new TeamStaffInfo { HireTypecd = "PT" }, new TeamStaffInfo { HireTypeName = "kept" } });

                Assert.NotNull(new ActivityLogServiceSIChannel().CreateActivityLogEntry(new ActivityLog.ActivityLog()));

                var proxy = new UsageServiceSIChannel();
                // The Begin/End pair is used with a null callback and state; End waits for the
                // reply and returns it.
                Assert.NotNull(proxy.EndGetApplicationUsageForTheDay(proxy.BeginGetApplicationUsageForTheDay(null, null)));

                var staff = new CommonServiceClient(new BasicHttpBinding(), new EndpointAddress(commonAddress)).GetAllStaffForTeamCriteriaInfo();
                // The client fills HireTypeName from the code PT. An entry without a code keeps
                // its given name.
                Assert.Equal("Part time", staff[0].HireTypeName);
                Assert.Equal("kept", staff[1].HireTypeName);

                // Exactly one call reached each host, so the proxies did not retry or call
                // anything else.
                Assert.Equal(new[] { "CreateActivityLogEntry" }, log.Calls);
                Assert.Equal(new[] { "GetApplicationUsageForTheDay" }, usage.Calls);
            }
        }
    }
}
