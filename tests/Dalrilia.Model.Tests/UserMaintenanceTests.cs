using Dalrilia.Model;
using Xunit;

namespace Dalrilia.Model.Tests
{
    public class UserMaintenanceTests
    {
        [Fact]
        public void LogIn_ChecksNameAndPasswordAndKeepsOneSessionPerUser()
        {
            // At the start, before any database is chosen, the log-in dialog's user is refused, not a crash.
            Assert.Throws<InvalidUsernameOrPasswordException>(() => UserMaintenance.UserLogIn("anna", "s3cret", false));

            User anna = new User { Name = "Anna", Password = UserMaintenance.ComputePassword("s3cret") };
            UserMaintenance.SaveUser(anna);

            Assert.Throws<InvalidUsernameOrPasswordException>(() => UserMaintenance.UserLogIn("anna", "wrong", false));
            Assert.Throws<InvalidUsernameOrPasswordException>(() => UserMaintenance.UserLogIn("bob", "s3cret", false));

            UserMaintenance.UserLogIn("anna", "s3cret", false);
            Assert.Same(anna, UserMaintenance.CurrentUser);
            Assert.Throws<UserAlreadyInUseException>(() => UserMaintenance.UserLogIn("Anna", "s3cret", false));

            // Taking over the session signs the user in again; logging out ends the session.
            UserMaintenance.UserLogIn("Anna", "s3cret", true);
            UserMaintenance.UserLogOut();
            Assert.Null(UserMaintenance.CurrentUser);
            Assert.False(anna.IsInUse);
        }
    }
}
