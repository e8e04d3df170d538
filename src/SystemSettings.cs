/*
 * Holds the MobileTitle app setting, which is read once when the class initializes.
 */
using System.Configuration;

namespace PasswordstateMobile
{
    public static class SystemSettings
    {
        public static string MobileTitle = ConfigurationManager.AppSettings["MobileTitle"];
    }
}
