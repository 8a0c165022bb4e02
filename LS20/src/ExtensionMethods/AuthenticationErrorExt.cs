using LS20.Properties;
using System.Globalization;

namespace LS20.ExtensionMethods
{
    /// <summary>
    /// Localized login error texts looked up from application resources. Both methods return null
    /// rather than throw, so callers must handle null.
    /// </summary>
    public static class AuthenticationErrorExt
    {
        private const string ResourceString_AuthenticateUserInvalidUsernameOrPassword = "AuthenticateUserInvalidUsernameOrPassword";
        private const string ResourceString_MaxFailedLoginAttemptsReached = "MaxFailedLoginAttemptsReached";

        /// <summary>
        /// This method is used to create error messages where lockout happened
        /// Message contains timeLeft parameter
        /// </summary>
        public static string CreateErrorMessage(string timeLeft)
        {
            // A missing resource makes TryFindResource return null, and string.Format then throws;
            // the catch turns that into null.
            try
            {
                return string.Format(
                    (string)System.Windows.Application.Current.TryFindResource(ResourceString_MaxFailedLoginAttemptsReached),
                    timeLeft,
                     CultureInfo.InvariantCulture);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// This method is used to create error messages where lockout has not occured
        /// Message does not contain timeLeft parameter
        /// </summary>
        public static string CreateErrorMessage()
        {
            try
            {
                return (string)System.Windows.Application.Current.TryFindResource(ResourceString_AuthenticateUserInvalidUsernameOrPassword);
            }
            catch
            {
                return null;
            }
        }
    }
}
