/*
 * String helpers that turn engine SIP addresses into display text. They strip the sip: or sips:
 * scheme, drop a trailing default port, cut a PIN segment, and split user and host around the '@'.
 * GetRemoteDisplayName chains them, falling back from the display name to the remote SIP URL, then
 * removing any PIN.
 */
namespace RenlaVik.ConX.Model
{
    using System;

    using MediaEngineLib;

    public static class CallExtension
    {
        private const string SipPrefix = "sip:";
        private const string SipsPrefix = "sips:";
        private const string DefPort = ":5060";
        private const string TelPrefix = "tel:";
        private const string H323Prefix = "h323:";

        public static string GetRemoteDisplayName(this Call call)
        {
            // Returned as is if an exception occurs before assignment, because the catch block
            // swallows it.
            string name = string.Empty;

            try
            {
                if (call == null || call.CallInfo == null) return null;

                string remoteDisplayName = call.CallInfo.GetSafely_RemoteDisplayName();
                string remoteSipURI = call.CallInfo.GetSafely_RemouteSipUrl();

                // Trace of the URL path: sip:1234:99@host:5060 loses its scheme and trailing port
                // to give 1234:99@host, and RemovePin then gives 1234@host.
                name = string.IsNullOrEmpty(remoteDisplayName) ?
                                            GetDisplayName(remoteSipURI) :
                                            remoteDisplayName;
                // remove pin if exists
                name = RemovePin(name);
            }
            catch (Exception)
            {
            }

            return name;
        }

        /// <summary>
        /// Matching is case-sensitive, so SIP: stays. The prefixes are tested in turn, and since
        /// sips: does not start with sip:, normally only one is removed.
        /// </summary>
        public static string RemovePrefix(this string sip)
        {
            if (string.IsNullOrEmpty(sip))
            {
                return sip;
            }

            if (sip.StartsWith(SipPrefix))
            {
                sip = sip.Remove(0, SipPrefix.Length);
            }

            if (sip.StartsWith(SipsPrefix))
            {
                sip = sip.Remove(0, SipsPrefix.Length);
            }

            return sip;
        }

        /// <summary>
        /// Returns the text after the first colon once the scheme is gone. For example,
        /// sip:host:5061 gives 5061, while host or host: give an empty string.
        /// </summary>
        public static string ExtractPort(string sip)
        {
            if (string.IsNullOrEmpty(sip))
            {
                return sip;
            }

            string pinlessUri = RemovePrefix(sip);

            if (pinlessUri.Contains(":") && !pinlessUri.EndsWith(":"))
            {
                return pinlessUri.Substring(pinlessUri.IndexOf(":") + 1);
            }

            return "";
        }
        public static string ExtractServerName(this string uri)
        {
            // Input with fewer than four non-blank characters gives null. Without an '@', the
            // whole string is returned untrimmed. With '@' last, the result is null; otherwise the
            // result is the text after the first '@', so user@host gives host.
            if (uri == null || uri.Trim().Length <= 3)
            {
                return null;
            }
            int atPos = uri.IndexOf('@');

            if (atPos == -1)
            {
                return uri;
            }
            else if (atPos != uri.Length - 1)
            {
                return uri.Substring(atPos + 1);
            }

            return null;
        }
        public static string ExtractUserName(string uri)
        {
            if (uri == null || uri.Trim().Length <= 3)
            {
                return null;
            }
            int atPos = uri.IndexOf('@');

            if (atPos == -1)
            {
                return uri;
            }
            else if (atPos != uri.Length - 1)
            {
                // Only the part before the '@' goes through GetDisplayName, so sip:user@host gives
                // user.
                return CallExtension.GetDisplayName(uri.Substring(0, atPos));
            }

            return null;
        }
        public static string RemovePin(string sip)
        {
            if (string.IsNullOrEmpty(sip))
            {
                return sip;
            }

            int pinPos = sip.IndexOf(':');

            if (pinPos == -1)
            {
                return sip;
            }

            int atPos = sip.IndexOf('@');

            if (atPos == -1)
            {
                return sip;
            }

            // The span from the first ':' up to the first '@' is removed. When the colon comes
            // after the '@', as in user@host:5061, the length is negative and the string is left
            // unchanged.
            int pinLen = atPos - pinPos;

            if (pinLen <= 0)
            {
                return sip;
            }

            return sip.Remove(pinPos, pinLen);
        }

        public static string RemoveDefPort(string sip)
        {
            if (string.IsNullOrEmpty(sip))
            {
                return sip;
            }

            // Only an exact trailing :5060, the default SIP port, is dropped; host:5061 is kept.
            if (sip.EndsWith(DefPort))
            {
                sip = sip.Remove(sip.Length - DefPort.Length);
            }

            return sip;
        }

        public static string GetDisplayName(this string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }

            url = RemovePrefix(url);
            url = RemoveDefPort(url);

            return url;
        }

        public static bool IsEqual(this Call call, Call secondCall)
        {
            // Two null calls also give false.
            if (call == null || secondCall == null) return false;

            return call.CallID.Equals(secondCall.CallID);
        }

        public static bool IsConference(this Call call)
        {
            return call != null && call.CallInfo.IsConference();
        }
    }
}
