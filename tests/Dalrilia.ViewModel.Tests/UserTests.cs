using System.Reflection;
using Dalrilia.Model;
using Dalrilia.ViewModel;
using Xunit;

namespace Dalrilia.ViewModel.Tests
{
    /// <summary>Users made in Administration, as its New User dialog makes them.</summary>
    public class UserTests
    {
        [Fact]
        public void NewUser_SignsInWithThePasswordGivenAtItsFirstLogInAndOnlyWithThatOne()
        {
            try
            {
                NewUserDialogViewModel dialog = new NewUserDialogViewModel { UserName = "Carol" };
                typeof(NewUserDialogViewModel).GetMethod("OnClosingOk", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, null);

                UserMaintenance.UserLogIn("carol", "first", false);
                Assert.Equal("Carol", UserMaintenance.CurrentUser.Name);
                UserMaintenance.UserLogOut();
                Assert.Throws<InvalidUsernameOrPasswordException>(() => UserMaintenance.UserLogIn("Carol", "other", false));
                UserMaintenance.UserLogIn("Carol", "first", false);
            }
            finally
            {
                // As when another database is chosen.
                ForecastTreeRoot.ClearCache();
            }
        }
    }
}
