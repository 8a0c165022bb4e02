/*
 * Names four user levels with fixed integer values 0 to 3.
 */
namespace LS20.Models.Users
{
    public enum UserLevels
    {
        User = 0,
        Admin = 1,
        Maintenance = 2,
        Service = 3
    }
}
