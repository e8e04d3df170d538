/*
 * Serves the YubiKey login page on GET. On POST it passes the one-time password to
 * Yubico.OtpValidation.Verify. Only an OK status issues a non-persistent forms-auth cookie for the
 * posted UserID; any other status returns a JSON failure.
 */
using System.Web.Mvc;
using System.Web.Security;

namespace PasswordstateMobile.Controllers
{
    public class AccountController : Controller
    {
        [HttpGet]
        public ActionResult LoginYubikey()
        {
            return View();
        }

        [HttpPost]
        public ActionResult LoginYubikey(string UserID, string YubiKeyPassword)
        {
            string status = Yubico.OtpValidation.Verify(YubiKeyPassword);
            // REPLAYED_OTP gets its own message, and every other non-OK status reads as invalid.
            if (status != "OK")
                return Json(new { Success = false, ReturnFlag = "", Message = status == "REPLAYED_OTP" ? "This YubiKey Password has already been used." : "Invalid YubiKey Password." });
            FormsAuthentication.SetAuthCookie(UserID, false);
            return Json(new { Success = true, ReturnFlag = "P", Message = "" });
        }
    }
}
