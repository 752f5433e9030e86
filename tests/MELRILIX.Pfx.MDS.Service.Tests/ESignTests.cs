/*
 * Submits two documents and creates a user through the e-signature proxies, against StandInService
 * hosts built from the service interfaces. It then checks that each host saw exactly one call.
 */
using System.ServiceModel;
using MELRILIX.Pfx.MDS.Service.ESign;
using MELRILIX.Pfx.MDS.Service.Proxy;
using Xunit;

namespace MELRILIX.Pfx.MDS.Service.Tests
{
    public class ESignTests
    {
        [Fact]
        public void Documents_are_submitted_and_users_created_through_the_e_signature_services()
        {
            using (var submit = new StandInService(typeof(ISubmitService), "http://127.0.0.1:18769/Submit.svc"))
            using (var users = new StandInService(typeof(IUserService), "http://127.0.0.1:18770/User.svc"))
            {
                // The reply is an array as long as the documents sent, so a length of 2 shows that
                // both documents arrived in one call.
                submit.On("Submit", args => new DocumentResult[((Document[])args[0]).Length]);
                users.On("CreateUser", args => new CreateUserResult());

                var results = new SubmitServiceSIChannel().Submit(new[] { new Document(), new Document() });
                Assert.Equal(2, results.Length);
                Assert.NotNull(new UserServiceSIChannel().CreateUser(new CreateUserRequest()));
                Assert.Equal(new[] { "Submit" }, submit.Calls);
                Assert.Equal(new[] { "CreateUser" }, users.Calls);
            }
        }
    }
}
