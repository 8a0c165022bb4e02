/*
 * Exercises the audit trail and user-management view models over the shared database: storing and
 * listing entries, gating manual entries, deriving permissions from the current user's level, and
 * saving user edits with the audit entry each one writes. Tests that reopen LsDatabase check what
 * reached storage; the others stay within one context. The class sits in the Database collection
 * so it does not run alongside the other tests that reset the store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LS20.Models.AuditTrail;
using LS20.Models.Database;
using LS20.Models.Users;
using LS20.ViewModels.AuditTrail;
using LS20.ViewModels.Users;
using Xunit;

namespace LS20.Tests.ViewModels
{
    [Collection("Database")]
    public class AuditTrailAndUsersTests
    {
        [Fact]
        public void StoredEntryIsListedWithItsMessageText()
        {
            using (var database = LsDatabase.Open(true))
            {
                var auditTrail = new AuditTrailViewModel(database, null) { UserName = "ada" };
                // No SaveChanges follows, so StoreEntry must persist the entry itself for the
                // reopened context to find it.
                auditTrail.StoreEntry(AuditTrailMessage.RecipeCreated, "Water");
            }

            using (var reopened = LsDatabase.Open())
            {
                var entry = Assert.Single(new AuditTrailViewModel(reopened, null).Entries);
                Assert.Equal("ada", entry.User);
                // The stored message and its argument are turned into display text: RecipeCreated
                // with "Water" gives "Recipe Water created.".
                Assert.Equal("Recipe Water created.", entry.Message);
            }
        }

        [Fact]
        public void ManualEntryIsRefusedWhileNotAllowed()
        {
            using var database = LsDatabase.Open(true);
            var auditTrail = new AuditTrailViewModel(database, null);
            // CanExecute takes the entry text: non-blank text passes, whitespace alone is refused,
            // and clearing CanManualEnter refuses even valid text.
            Assert.True(auditTrail.ManualEntryCommand.CanExecute("checked the seals"));
            Assert.False(auditTrail.ManualEntryCommand.CanExecute("  "));

            auditTrail.CanManualEnter = false;

            Assert.False(auditTrail.ManualEntryCommand.CanExecute("checked the seals"));
        }

        [Fact]
        public void PermissionsFollowTheCurrentUsersLevel()
        {
            using var database = LsDatabase.Open(true);
            var users = new UsersViewModel(database, new AuditTrailViewModel(database, null));
            var raised = new List<string>();
            users.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            // With no current user set, editing users starts out refused.
            Assert.False(users.CanEditUsers);

            // With users off the built-in Service account is the current user: it may do everything.
            users.CurrentUser = new UserViewModel(new User("LORLEDOR", string.Empty, string.Empty, "User", DateTime.MinValue, UserLevels.Service) { BuiltInUser = true });
            Assert.True(users.CanEditUsers && users.CanCalibrate && users.CanEditRecipe && users.CanEditReport);

            raised.Clear();
            // Events are cleared first so the check below proves that switching CurrentUser raises
            // a change for CanEditUsers.
            users.CurrentUser = new UserViewModel(new User("Ada", "Lovelace", "pw", "ada", DateTime.Now, UserLevels.User));

            // The User level grants none of the four permissions.
            Assert.False(users.CanEditUsers || users.CanCalibrate || users.CanEditRecipe || users.CanEditReport);
            Assert.Contains(nameof(UsersViewModel.CanEditUsers), raised);
        }

        [Fact]
        public void UserChangesAreSavedAndAudited()
        {
            using (var database = LsDatabase.Open(true))
            {
                var auditTrail = new AuditTrailViewModel(database, null);
                // An Admin is set as current user before the operations below.
                var users = new UsersViewModel(database, auditTrail)
                {
                    CurrentUser = new UserViewModel(new User("Grace", "Hopper", "pw", "grace", DateTime.Now, UserLevels.Admin)),
                };
                users.AddNewUser("Ada", "Lovelace", "pw", "ada", DateTime.MinValue, UserLevels.User);
                // The lock is set straight on the returned object so UnlockUser has something to
                // clear and audit.
                var locked = users.GetUser("ada");
                locked.AccountLocked = true;

                users.UnlockUser(locked);
                // EditUser finds the user by username, here "ada", and replaces first name, last
                // name and level.
                users.EditUser("Augusta", "King", UserLevels.Maintenance, "ada");
                // Setting PasswordLength writes AppSettings.MinPasswordLength, as the reopened
                // check shows, and adds its own audit entry.
                users.PasswordLength = 9;
                database.SaveChanges();

                Assert.False(users.GetUser("ada").AccountLocked);
                // Ordering by AuditTrailEntryId gives insertion order, so the four messages must
                // appear in the order of the calls above.
                Assert.Equal(
                    new[] { AuditTrailMessage.NewUserCreated, AuditTrailMessage.AdminUnlockedUser, AuditTrailMessage.UserEdited, AuditTrailMessage.PasswordLengthUpdated },
                    database.AuditTrail.OrderBy(e => e.AuditTrailEntryId).Select(e => e.Message));
            }

            using (var reopened = LsDatabase.Open())
            {
                // The user is still found by the unchanged username while the names and level
                // carry the edit.
                var user = reopened.Users.Single(u => u.Username == "ada");
                Assert.Equal("Augusta", user.FirstName);
                Assert.Equal(UserLevels.Maintenance, user.UserLevel);
                Assert.Equal(9, reopened.AppSettings.MinPasswordLength);
            }
        }
    }
}
