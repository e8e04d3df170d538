// Stand-in for Yubico's OTP validation service (YubiCloud), a sign-in service that can't be
// reached here. It answers the service's status for the OTP it is given: OK for a well-formed
// OTP (32 to 48 modhex characters) not seen before, REPLAYED_OTP for one seen before, BAD_OTP
// for any other.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Yubico
{
    public static class OtpValidation
    {
        private static readonly HashSet<string> Seen = new HashSet<string>();

        public static string Verify(string otp)
        {
            if (otp == null || !Regex.IsMatch(otp, @"\A[cbdefghijklnrtuv]{32,48}\z"))
                return "BAD_OTP";
            lock (Seen)
                return Seen.Add(otp) ? "OK" : "REPLAYED_OTP";
        }
    }
}
