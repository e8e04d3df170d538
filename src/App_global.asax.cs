/*
 * Gives the site's application object MvcApplication as its base, so that class's
 * Application_Start route setup runs at startup.
 */
namespace ASP
{
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class global_asax : global::PasswordstateMobile.MvcApplication
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global_asax()
        {
        }
    }
}
