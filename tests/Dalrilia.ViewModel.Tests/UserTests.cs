/*
 * Tests for the administration view models. They cover forecast access for a forecast whose owner
 * is no listed user, a new user shown to group dialogs without admin buttons, a new user's
 * forecast belonging to that user's group, and the password set at first log-in. Users, groups and
 * nodes go into the shared ForecastTreeRoot collections and the Node registry. Each test calls
 * ForecastTreeRoot.ClearCache in finally, so users made in one test do not reach the next. Dialogs
 * are confirmed through Ok.
 */
using System.Linq;
using System.Reflection;
using Dalrilia.Common;
using Dalrilia.Model;
using Dalrilia.ViewModel;
using Xunit;

namespace Dalrilia.ViewModel.Tests
{
    /// <summary>Users made in Administration, as its New User dialog makes them.</summary>
    public class UserTests
    {
        [Fact]
        public void ForecastAccess_OfAForecastWhoseOwnerIsNotListed_OpensAndListsTheChosenOwnersGroups()
        {
            // A user and its group as the database gives them.
            UserGroup till = new UserGroup { Name = "Till", IsActive = true };
            till.Node = new Node { NodeId = 9421, Name = "Till", NodeType = NodeType.UserGroup, ForecastEntity = till };
            User fay = new User { Name = "Fay" };
            fay.Node = new Node { NodeId = 9423, Name = "Fay", NodeType = NodeType.User, ForecastEntity = fay };
            // The membership is built on Fay's Membership with group node 9421, Till's id. That is
            // what makes the access dialog list Till once Fay is chosen; the object itself is not
            // kept.
            new UserMembership(fay.Membership) { UserGroupNodeId = 9421 };
            Node.Register(till.Node);
            Node.Register(fay.Node);
            // Made with no one signed in: like a forecast of the built-in account, hidden from the list, its owner is no listed user.
            Forecast forecast = (Forecast)EntityFactory.CreateEntity(NodeType.FORECAST, Node.ROOT);
            forecast.Node.NodeId = 9422;
            // Registering the nodes lets the dialog find the forecast by id 9422, and Fay and Till
            // through their node ids.
            Node.Register(forecast.Node);
            try
            {
                ForecastTreeRoot.UserGroupCollection.AddItem(till);
                ForecastTreeRoot.UserCollection.AddItem(fay);

                AssignForecastDialogViewModel access = new AssignForecastDialogViewModel("Update Access to Forecast", 9422);
                // With no listed owner, no user is preselected (-1). Selecting Fay's index then
                // fills the group list with her one group, Till.
                Assert.Equal(-1, access.UserSelectedIndex);
                access.UserSelectedIndex = access.UserListVM.Select(u => u.Name).ToList().IndexOf("Fay");
                Assert.Equal(new[] { "Till" }, access.GroupListVM.Select(g => g.Name));
            }
            finally
            {
                forecast.Delete();
                ForecastTreeRoot.ClearCache();
            }
        }

        [Fact]
        public void NewUser_IsOfferedToGroupsAndHasNoAdminButtons()
        {
            try
            {
                Ok(new NewUserDialogViewModel { UserName = "Dora" });

                // The new user appears among the users offered to a new group. After Dora signs
                // in, as a user who is not an administrator, the database and forecast view shows
                // no admin buttons.
                Assert.Contains("Dora", new NewUserGroupDialogViewModel().AvailableUserListCollection.Select(u => u.Name));
                UserMaintenance.UserLogIn("Dora", "pw", false);
                Assert.False(new SelectDatabaseForecastViewModel().AdminButtonsVisible);
            }
            finally
            {
                ForecastTreeRoot.ClearCache();
            }
        }

        [Fact]
        public void NewForecast_ByAUserMadeInTheSameRun_BelongsToTheUsersGroup()
        {
            // A group as the database gives it in a later run.
            UserGroup shop = new UserGroup { Name = "Shop", IsActive = true };
            shop.Node = new Node { NodeId = 9401, Name = "Shop", NodeType = NodeType.UserGroup, ForecastEntity = shop };
            Node.Register(shop.Node);
            Forecast forecast = null;
            try
            {
                ForecastTreeRoot.UserGroupCollection.AddItem(shop);
                // AvailableSelectedIndex 0 picks Shop, the only group in the collection, and
                // AddGroup adds it to the new user's groups before OK saves the user.
                NewUserDialogViewModel dialog = new NewUserDialogViewModel { UserName = "Eve", AvailableSelectedIndex = 0 };
                dialog.AddGroup();
                Ok(dialog);
                UserMaintenance.UserLogIn("Eve", "pw", false);

                forecast = new NewForecastDialogViewModel().Forecast;
                // The new forecast's Owner is the signed-in user's Guid, and its UserGroup is
                // Shop's Guid.
                Assert.Equal(new[] { UserMaintenance.CurrentUser.Guid, shop.Guid }, new[] { forecast.Owner, forecast.UserGroup });
            }
            finally
            {
                if (forecast != null)
                    forecast.Delete();
                ForecastTreeRoot.ClearCache();
            }
        }

        [Fact]
        public void NewUser_SignsInWithThePasswordGivenAtItsFirstLogInAndOnlyWithThatOne()
        {
            try
            {
                Ok(new NewUserDialogViewModel { UserName = "Carol" });

                // The first log-in sets the password to whatever is given, and the name matches
                // regardless of case, so "carol" signs in as Carol. After logging out, only
                // "first" is accepted.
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

        /// <summary>The dialog's OK, as the dialog window calls it.</summary>
        private static void Ok(DialogViewModel dialog)
        {
            // OnClosingOk is not public, so it is found by reflection. If the name ever fails to
            // match, GetMethod returns null and the call throws.
            dialog.GetType().GetMethod("OnClosingOk", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, null);
        }
    }
}
