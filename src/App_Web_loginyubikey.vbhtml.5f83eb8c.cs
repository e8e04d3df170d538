/*
 * Renders the second login step for mobile users as a standalone HTML page and supplies the
 * My-namespace helpers that go with it. MyProject hands out Computer, User and Log objects through
 * ThreadSafeObjectProvider, which builds each one on first read and keeps it in a ContextValue
 * slot. Request and Response instead look up the current HttpContext on every read. The page's
 * Execute writes the markup top to bottom: it picks a stylesheet from Session, puts the Session
 * user id into a hidden field, and emits script that posts the password by AJAX and navigates
 * according to the JSON reply. The factory class builds page instances through a static method.
 */
namespace My
{
    /// <summary>
    /// A ServerComputer subclass with no members of its own; its public parameterless constructor
    /// lets it satisfy the new() constraint of ThreadSafeObjectProvider.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyComputer : Microsoft.VisualBasic.Devices.ServerComputer {
        
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer() {
        }
    }
}
namespace My
{
    
    
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    internal sealed class MyProject {
        
        /// <summary>
        /// Each provider is created once when MyProject's static fields initialize, but the objects
        /// it hands out are created lazily by GetInstance, not here.
        /// </summary>
        private static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
        
        private static readonly ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.WebUser>();
        
        private static readonly ThreadSafeObjectProvider<Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<Microsoft.VisualBasic.Logging.AspLog>();
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static MyComputer Computer {
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                // The first read in a context constructs a MyComputer; later reads in that context
                // return the same stored object.
                return m_ComputerObjectProvider.GetInstance;
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static Microsoft.VisualBasic.ApplicationServices.WebUser User {
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return m_UserObjectProvider.GetInstance;
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Request")]
        internal static global::System.Web.HttpRequest Request {
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                // HttpContext.Current is null when there is no request in progress, such as on a
                // thread with no request context, so callers of Request must handle a null result.
                global::System.Web.HttpContext context = global::System.Web.HttpContext.Current;
                if ((context != null)) {
                    return context.Request;
                }
                else {
                    return null;
                }
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Response")]
        internal static global::System.Web.HttpResponse Response {
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                // Same null rule as Request: outside a request this returns null rather than
                // throwing.
                global::System.Web.HttpContext context = global::System.Web.HttpContext.Current;
                if ((context != null)) {
                    return context.Response;
                }
                else {
                    return null;
                }
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application.Log")]
        internal static global::Microsoft.VisualBasic.Logging.AspLog Log {
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return m_LogObjectProvider.GetInstance;
            }
        }
        
        /// <summary>
        /// The new() constraint is what allows GetInstance to construct T itself when its slot is
        /// empty.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new()
        {
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            
            internal T GetInstance 
            {
                [global::System.Diagnostics.DebuggerHiddenAttribute()]
                get
                {
                    // An empty slot means nothing has been stored yet in this context. For a
                    // non-nullable value type T, the comparison with null is always false, so the
                    // stored default is returned and no new T is built.
                    T Value = this.m_Context.Value;
                    if ((Value == null)) {
                        Value = new T();
                        // Writing the new object back is what makes later reads in the same
                        // context return this instance instead of building another.
                        this.m_Context.Value = Value;
                    }
                    return Value;
                }
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            public ThreadSafeObjectProvider()
            {
            }
        }
    }
}
namespace ASP
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Dynamic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.Mvc.Html;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    
    /// <summary>
    /// The page renders everything from Execute by appending literal markup and encoded values to
    /// the response in source order.
    /// </summary>
    public class _Page_Views_Account_LoginYubikey_vbhtml : System.Web.Mvc.WebViewPage
    {
        public _Page_Views_Account_LoginYubikey_vbhtml()
        {
        }

        /// <summary>
        /// A direct cast, so it throws InvalidCastException if the running application object is
        /// not global_asax.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        public override void Execute()
        {
// With no layout, this view supplies its own doctype, head and body instead of being wrapped in a
// shared layout.
this.Layout = null;

WriteLiteral("\r\n\r\n<!DOCTYPE html>\r\n<html>\r\n<head");

WriteLiteral(" runat=\"server\"");

WriteLiteral(">\r\n    <title>Passwordstate</title>\r\n    <link");

WriteLiteral(" rel=\"shortcut icon\"");

WriteLiteral(" type=\"image/x-icon\"");

WriteLiteral(" href=\"/images/favicon.ico\"");

WriteLiteral(" />\r\n    <link");

WriteLiteral(" rel=\"apple-touch-icon\"");

WriteLiteral(" sizes=\"180x180\"");

WriteLiteral(" href=\"/content/favicon/apple-touch-icon.png\"");

WriteLiteral(">\r\n    <link");

WriteLiteral(" rel=\"icon\"");

WriteLiteral(" type=\"image/png\"");

WriteLiteral(" sizes=\"32x32\"");

WriteLiteral(" href=\"/content/favicon/favicon-32x32.png\"");

WriteLiteral(">\r\n    <link");

WriteLiteral(" rel=\"icon\"");

WriteLiteral(" type=\"image/png\"");

WriteLiteral(" sizes=\"16x16\"");

WriteLiteral(" href=\"/content/favicon/favicon-16x16.png\"");

WriteLiteral(">\r\n    <link");

WriteLiteral(" rel=\"manifest\"");

WriteLiteral(" href=\"/content/favicon/manifest.json\"");

WriteLiteral(">\r\n    <link");

WriteLiteral(" rel=\"mask-icon\"");

WriteLiteral(" href=\"/content/favicon/safari-pinned-tab.svg\"");

WriteLiteral(" color=\"#5bbad5\"");

WriteLiteral(">\r\n\r\n");

             // A theme is used only when the Session entry exists and is not the empty string. For
             // example, a value of "custom.css" resolves "~/Content/Kendo/.../custom.css" against
             // the application root. Otherwise the else branch links the flat mobile stylesheet.
             if (Session["MobileTheme"] != null && String.CompareOrdinal(Session["MobileTheme"].ToString(), "") != 0) {
WriteLiteral("        ");

WriteLiteral("<link");

// The false flag marks the value as non-literal, so WriteAttribute HTML-encodes it when writing
// the href.
WriteAttribute("href", Tuple.Create(" href=\"", 761), Tuple.Create("\"", 847)
, Tuple.Create(Tuple.Create("", 768), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/Kendo/2019.2.619/" + Session["MobileTheme"].ToString())
, 768), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" />\r\n");

            }
            else {
WriteLiteral("        ");

WriteLiteral("<link");

WriteAttribute("href", Tuple.Create(" href=\"", 896), Tuple.Create("\"", 955)
, Tuple.Create(Tuple.Create("", 903), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Kendo/2019.2.619/kendo.mobile.flat.min.css")
, 903), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" />\r\n");

            }

// jQuery is emitted before the Kendo mobile script because Kendo builds on jQuery and needs it
// already loaded.
WriteLiteral("    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 1003), Tuple.Create("\"", 1049)
, Tuple.Create(Tuple.Create("", 1009), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/Kendo/2019.2.619/jquery.min.js")
, 1009), false)
);

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 1073), Tuple.Create("\"", 1125)
, Tuple.Create(Tuple.Create("", 1079), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/Kendo/2019.2.619/kendo.mobile.min.js")
, 1079), false)
);

WriteLiteral("></script>\r\n    <style>\r\n        .km-root.k-edge.k-mobile {\r\n            font-size: 17px !important;\r\n        }\r\n    </style>\r\n</head>\r\n<body>\r\n    <div");

WriteLiteral(" id=\"forms\"");

WriteLiteral(" data-role=\"view\"");

WriteLiteral(" data-id=\"mainLayout\"");

WriteLiteral(" data-title=\"");

            // Write HTML-encodes the configured title before it goes into the data-title
            // attribute.
            Write(PasswordstateMobile.SystemSettings.MobileTitle);

WriteLiteral("\"");

WriteLiteral(" data-init=\"initForm\"");

WriteLiteral(" style=\"padding: 5px;\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" style=\"padding-left: 15px; padding-right: 15px; padding-top: 15px;\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            // Renders the "_Header" partial view with true as its model.
            Write(Html.Partial("_Header", true));

WriteLiteral("\r\n            Step 2: Please enter YubiKey Password to authenticate.<br />\r\n\r\n" +
"            <ul");

WriteLiteral(" data-role=\"listview\"");

WriteLiteral(" data-style=\"inset\"");

WriteLiteral(" style=\"margin-left: 0px; margin-right: 0px;\"");

WriteLiteral(">\r\n\r\n                <li>\r\n                    <label>\r\n                        YubiKey" +
" Password\r\n                        <input");

WriteLiteral(" id=\"UserID\"");

WriteLiteral(" name=\"UserID\"");

WriteLiteral(" type=\"hidden\"");

// The user id comes from Session rather than from user input. Under Razor's conditional
// attributes, a null Session entry leaves out the value attribute entirely.
WriteAttribute("value", Tuple.Create(" value=\"", 1885), Tuple.Create("\"", 1911)
, Tuple.Create(Tuple.Create("", 1893), Tuple.Create<System.Object, System.Int32>(Session["UserID"]
, 1893), false)
);

WriteLiteral(" />\r\n                        <input");

WriteLiteral(" id=\"YubiKeyPassword\"");

WriteLiteral(" name=\"YubiKeyPassword\"");

WriteLiteral(" type=\"password\"");

WriteLiteral(" placeholder=\"Enter Password\"");

WriteLiteral(" required=\"required\"");

// Key code 13 is Enter. Returning false stops the key's default action, so pressing Enter only
// runs authenticateAccount.
WriteLiteral(" onkeydown=\"if (event.keyCode == 13) { authenticateAccount(); return false; }\"");

WriteLiteral(" />\r\n                    </label>\r\n                </li>\r\n            </ul>\r\n" +
"            <div");

// Target for server failure messages; the script fills it and shows or hides it.
WriteLiteral(" id=\"errors\"");

WriteLiteral(" style=\"color: red; float: left;\"");

WriteLiteral("></div>\r\n            <div");

WriteLiteral(" class=\"validation-summary\"");

// Kendo's validator puts a field's message into a k-invalid-msg span whose data-for matches that
// field. Placing these spans in a hidden div keeps per-field messages off screen while validation
// still runs.
WriteLiteral(" style=\"display: none;\"");

WriteLiteral(">\r\n                <!-- Want to hide the inline error messages -->\r\n                <s" +
"pan");

WriteLiteral(" class=\"k-invalid-msg\"");

WriteLiteral(" data-for=\"UserID\"");

WriteLiteral("></span>\r\n                <span");

WriteLiteral(" class=\"k-invalid-msg\"");

WriteLiteral(" data-for=\"YubiKeyPassword\"");

WriteLiteral("></span>\r\n            </div>\r\n\r\n            <span");

WriteLiteral(" style=\"float: right;\"");

WriteLiteral(">\r\n                <a");

WriteLiteral(" data-role=\"button\"");

WriteLiteral(" id=\"LoginButton\"");

WriteLiteral(" class=\"nav-button\"");

// Kendo mobile binds data-click, so tapping the button calls the same authenticateAccount function
// that Enter triggers.
WriteLiteral(" data-click=\"authenticateAccount\"");

// The script reads both inputs at click time and posts them as UserID and YubiKeyPassword. It
// expects a JSON reply with Success, ReturnFlag and Message. The validator is created on #forms
// but is not consulted before posting.
WriteLiteral(">Login</a><br />\r\n            </span>\r\n        </div>\r\n    </div>\r\n\r\n    <script" +
">\r\n\r\n        var validator = $(\"#forms\").kendoValidator().data(\"kendoValidator\");" +
"\r\n        var errorTimer;\r\n\r\n        function authenticateAccount() {\r\n\r\n            var myUserID = $(\"#U" +
"serID\").val();\r\n            var myYubiKeyPassword = $(\"#YubiKeyPassword\").val();" +
"\r\n            var $msg = $(\"#errors\");\r\n\r\n            $.ajax({\r\n                " +
"url: \"");

            // Url.Content resolves the "~" path against the application root, so the AJAX URL
            // still works when the site runs under a virtual directory.
            Write(Url.Content("~/account/LoginYubikey"));

WriteLiteral("\",\r\n                data: { UserID: myUserID, YubiKeyPassword: myYubiKeyPas" +
"sword },\r\n                dataType: \"json\",\r\n                type: \"POST\",\r\n    " +
"            success: function (data) {\r\n                    if (data.Success) " +
"{\r\n                        $msg.hide();\r\n                        if (data.Retu" +
"rnFlag == \'L\')\r\n                            document.location.href = \'");

            // A ReturnFlag of 'L' sends the user to the application root. Any other value on
            // success goes to Passwords/Search.
            Write(Url.Content("~"));

WriteLiteral("\'; //We need to use .href here instead of app.navigatate, to prevent the retu" +
"rnURL querystring parameter being retained - caused by the forms authetication\r\n" +
"                        else\r\n                            document.location.hre" +
"f = \'");

            Write(Url.Content("~/Passwords/Search"));

WriteLiteral("\'; //We need to use .href here instead of app.navigatate, to prevent the retu" +
"rnURL querystring parameter being retained - caused by the forms authetication\r\n" +
"                    } else {\r\n\r\n                        if (data.Message == \'Bru" +
"te Force Lockout.\') {\r\n                            document.location.href = " +
"\'");

            // The redirect needs an exact match on the 'Brute Force Lockout.' text. Assigning
            // location.href does not stop the script, so the message display that follows still
            // runs. On a transport or server error, the handler shows the raw response text and
            // clears the timer, so that text stays until the next message.
            Write(Url.Content("~/Account/BruteForceLockout"));

// The failure message is inserted as HTML and cleared after 5000 ms. A second failure within that
// window cancels the earlier timer, so the newer message stays for its full 5000 ms.
WriteLiteral("\';\r\n                    }\r\n\r\n                        //Show the fail" +
"ed login error for 5 seconds\r\n                    $msg.html(data.Message).sh" +
"ow();\r\n                    window.clearTimeout(errorTimer);\r\n                    errorTimer = " +
"window.setTimeout(function () {\r\n                        $msg.html(\'\').hide();" +
"\r\n                    }, 5000);\r\n                }\r\n                },\r\n " +
"               error: function (xhr, status, error) {\r\n                    $ms" +
"g.html(xhr.responseText).show();\r\n                    window.clearTimeout(errorTimer);\r\n                }\r\n            });\r\n   " +
" };\r\n\r\n\r\n    $(window).on(\"load\", function () {\r\n        $(\"#YubiKeyPassword\").focus();\r\n    });\r\n" +
"\r\n    new kendo.mobile.Application($(document.body), {\r\n        skin: \'");

            // The Session value becomes the Kendo mobile skin. A null entry writes nothing and
            // leaves an empty skin string.
            Write(Session["Skin"]);

// Creating the Kendo mobile Application on the body turns the data-role markup into a mobile view.
// It runs after validator and authenticateAccount are declared earlier in the same script block.
WriteLiteral("\',\r\n        hideAddressBar: true,\r\n        transition: \"slide\"\r\n    });\r\n  " +
"  </script>\r\n\r\n\r\n</body>\r\n</html>\r\n\r\n");

        }
    }
}
namespace __ASP
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Dynamic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    
    /// <summary>
    /// The private constructor means this class is never instantiated; only its static method is
    /// used.
    /// </summary>
    internal class FastObjectFactory_app_web_loginyubikey_vbhtml_5f83eb8c
    {
        private FastObjectFactory_app_web_loginyubikey_vbhtml_5f83eb8c()
        {
        }
        
        /// <summary>
        /// Each call returns a new page object, and nothing is cached between calls.
        /// </summary>
        public static object Create_ASP__Page_Views_Account_LoginYubikey_vbhtml()
        {
            return new ASP._Page_Views_Account_LoginYubikey_vbhtml();
        }
    }
}
