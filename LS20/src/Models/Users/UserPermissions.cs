/*
 * Names four permissions with fixed integer values 0 to 3.
 */
namespace LS20.Models.Users
{
    public enum UserPermissions
    {
        EditUsers = 0,
        Calibration = 1,
        EditRecipe = 2,
        EditReport = 3
    }
}
