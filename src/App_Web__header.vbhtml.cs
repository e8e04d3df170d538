/*
 * Renders the shared header as a div with class header around an h2 holding the configured mobile
 * title, which Write HTML-encodes.
 */
namespace ASP
{
    using System;
    using System.Web;
    using System.Web.WebPages;

    public class _Page_Views_Shared__Header_vbhtml : System.Web.Mvc.WebViewPage
    {
        public _Page_Views_Shared__Header_vbhtml()
        {
        }

        public override void Execute()
        {
WriteLiteral("<div");

WriteLiteral(" class=\"header\"");

WriteLiteral(">\r\n    <h2>");

            Write(PasswordstateMobile.SystemSettings.MobileTitle);

WriteLiteral("</h2>\r\n</div>\r\n");

        }
    }
}
