/*
 * Tests the YubiKey login page and its POST handler without a web server. Render runs the GET
 * action through a mocked HttpContextBase and a view engine that maps views to compiled page types
 * in the site assembly, then returns the HTML written to the response. Post builds a real
 * HttpContext on HttpContext.Current so FormsAuthentication can set its cookie, then serializes
 * the JSON result for exact string comparison. Render replaces the global view engines and the
 * static MobileTitle, so the tests share process-wide state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Script.Serialization;
using System.Web.WebPages;
using Moq;
using PasswordstateMobile;
using PasswordstateMobile.Controllers;
using Xunit;

public class LoginYubikeyTests
{
    // Does the precompiled-site host's part: finds a compiled page by its virtual path.
    class CompiledViewEngine : VirtualPathProviderViewEngine
    {
        public CompiledViewEngine()
        {
            // Full and partial views are searched first in the controller's folder, then in
            // Shared; {1} is the controller name and {0} the view name.
            ViewLocationFormats = PartialViewLocationFormats = new[] { "~/Views/{1}/{0}.vbhtml", "~/Views/Shared/{0}.vbhtml" };
            // The null cache stores nothing, so FileExists is probed again on every lookup.
            ViewLocationCache = DefaultViewLocationCache.Null;
        }

        static string TypeName(string virtualPath)
        {
            // For example, ~/Views/Shared/_Header.vbhtml drops the tilde, and its slashes and dots
            // become underscores, giving ASP._Page_Views_Shared__Header_vbhtml.
            return "ASP._Page" + virtualPath.Substring(1).Replace('/', '_').Replace('.', '_');
        }

        protected override bool FileExists(ControllerContext controllerContext, string virtualPath)
        {
            // A view counts as existing only when its compiled type is in the site assembly; no
            // file is read.
            return typeof(SystemSettings).Assembly.GetType(TypeName(virtualPath)) != null;
        }

        protected override IView CreateView(ControllerContext controllerContext, string viewPath, string masterPath)
        {
            return new CompiledView { Path = viewPath };
        }

        protected override IView CreatePartialView(ControllerContext controllerContext, string partialPath)
        {
            return new CompiledView { Path = partialPath };
        }

        class CompiledView : IView
        {
            public string Path;

            public void Render(ViewContext viewContext, TextWriter writer)
            {
                var assembly = typeof(SystemSettings).Assembly;
                string typeName = TypeName(Path);
                object page = null;
                // Looks for a static Create_ factory for the page in the __ASP namespace; if
                // several types have one, the last one found wins.
                foreach (var type in assembly.GetTypes())
                {
                    var create = type.Namespace == "__ASP" ? type.GetMethod("Create_" + typeName.Replace('.', '_')) : null;
                    if (create != null)
                        page = create.Invoke(null, null);
                }
                // If no factory is found, the page type is built through its parameterless
                // constructor.
                var view = (WebViewPage)(page ?? Activator.CreateInstance(assembly.GetType(typeName)));
                view.VirtualPath = Path;
                view.ViewContext = viewContext;
                view.ViewData = viewContext.ViewData;
                // Runs after ViewContext and ViewData are set, because the Html, Ajax and Url
                // helpers are built from them.
                view.InitHelpers();
                // A null start page means no _ViewStart page runs before this one.
                view.ExecutePageHierarchy(new WebPageContext(viewContext.HttpContext, null, null), writer, null);
            }
        }
    }

    static string Render(Dictionary<string, object> session)
    {
        var output = new StringWriter();
        // DefaultValue.Mock makes any member left unconfigured, such as Request or Response,
        // return a nested mock instead of null.
        var context = new Mock<HttpContextBase> { DefaultValue = DefaultValue.Mock };
        context.Setup(c => c.Items).Returns(new System.Collections.Hashtable());
        context.Setup(c => c.GetService(It.IsAny<Type>())).Returns((object)null);
        context.Setup(c => c.Request.ApplicationPath).Returns("/");
        context.Setup(c => c.Request.Cookies).Returns(new HttpCookieCollection());
        // Paths pass through unchanged, so generated URLs match the asserted strings exactly.
        context.Setup(c => c.Response.ApplyAppPathModifier(It.IsAny<string>())).Returns((string path) => path);
        context.Setup(c => c.Response.Output).Returns(output);
        context.Setup(c => c.Response.Cookies).Returns(new HttpCookieCollection());
        // Keys missing from the dictionary return null, as an empty session does.
        context.Setup(c => c.Session[It.IsAny<string>()]).Returns((string key) => session.TryGetValue(key, out var value) ? value : null);
        // Replaces the process-wide engine list, so only compiled pages can be found.
        ViewEngines.Engines.Clear();
        ViewEngines.Engines.Add(new CompiledViewEngine());
        // The title holds an ampersand and angle brackets so the assertions can prove it is
        // HTML-encoded.
        SystemSettings.MobileTitle = "A & <B>";
        var routeData = new RouteData();
        routeData.Values["controller"] = "Account";
        // These route values tell view lookup which controller folder to search and which view to
        // find.
        routeData.Values["action"] = "LoginYubikey";
        var controller = new AccountController();
        controller.ControllerContext = new ControllerContext(context.Object, routeData, controller);
        // Calls the GET action, then executes its ViewResult, which finds the LoginYubikey view
        // and renders it into output.
        controller.LoginYubikey().ExecuteResult(controller.ControllerContext);
        return output.ToString();
    }

    [Fact]
    public void PageShowsTheSessionsThemeUserAndSkin()
    {
        // UserID is stored as an int and should appear in the hidden input as 42.
        string html = Render(new Dictionary<string, object> { { "MobileTheme", "kendo.mobile.ios7.min.css" }, { "UserID", 42 }, { "Skin", "flat" } });
        Assert.Contains("<link href=\"/Content/Kendo/2019.2.619/kendo.mobile.ios7.min.css\" rel=\"stylesheet\" />", html);
        Assert.Contains("<input id=\"UserID\" name=\"UserID\" type=\"hidden\" value=\"42\" />", html);
        Assert.Contains("skin: 'flat',", html);
        Assert.Contains("data-title=\"A &amp; &lt;B&gt;\"", html);
        Assert.Contains("<div class=\"header\">\r\n    <h2>A &amp; &lt;B&gt;</h2>\r\n</div>", html);
        Assert.Contains("<script src=\"/Scripts/Kendo/2019.2.619/kendo.mobile.min.js\"></script>", html);
        Assert.Contains("$(window).on(\"load\", function () {\r\n        $(\"#YubiKeyPassword\").focus();", html);
        Assert.Contains("window.clearTimeout(errorTimer);\r\n                    errorTimer = window.setTimeout(", html);
    }

    [Fact]
    public void PageFallsBackToTheFlatThemeWithoutASession()
    {
        // Every session lookup returns null, so the page should fall back to the flat stylesheet,
        // a hidden input with no value and an empty skin.
        string html = Render(new Dictionary<string, object>());
        Assert.Contains("<link href=\"/Content/Kendo/2019.2.619/kendo.mobile.flat.min.css\" rel=\"stylesheet\" />", html);
        Assert.Contains("<input id=\"UserID\" name=\"UserID\" type=\"hidden\" />", html);
        Assert.Contains("skin: '',", html);
    }

    static string Post(string otp)
    {
        // The AppDomain path data and HttpContext.Current give SetAuthCookie the application paths
        // and a response to add its cookie to.
        AppDomain.CurrentDomain.SetData(".appPath", Directory.GetCurrentDirectory());
        AppDomain.CurrentDomain.SetData(".appVPath", "/");
        HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/account/LoginYubikey", ""), new HttpResponse(new StringWriter()));
        // The user is always bob; only the password changes between calls.
        var result = (JsonResult)new AccountController().LoginYubikey("bob", otp);
        return new JavaScriptSerializer().Serialize(result.Data);
    }

    [Fact]
    public void PostSignsInWithAFreshPasswordOnlyOnce()
    {
        // The same password is posted twice; the first succeeds and the second should get the
        // replay message.
        string otp = "ccccccbcgujhingjrdejhgfnuetrgigvejhhgbkugded";
        Assert.Equal("{\"Success\":true,\"ReturnFlag\":\"P\",\"Message\":\"\"}", Post(otp));
        // A forms cookie on the current response shows that SetAuthCookie ran.
        Assert.NotNull(HttpContext.Current.Response.Cookies[System.Web.Security.FormsAuthentication.FormsCookieName]);
        Assert.Equal("{\"Success\":false,\"ReturnFlag\":\"\",\"Message\":\"This YubiKey Password has already been used.\"}", Post(otp));
    }

    [Fact]
    public void PostRefusesAMalformedOrEmptyPassword()
    {
        string refused = "{\"Success\":false,\"ReturnFlag\":\"\",\"Message\":\"Invalid YubiKey Password.\"}";
        // Differs from the accepted password only in its last character.
        Assert.Equal(refused, Post("ccccccbcgujhingjrdejhgfnuetrgigvejhhgbkugdea"));
        Assert.Equal(refused, Post("cccccb"));
        Assert.Equal(refused, Post(""));
    }
}
