/*
 * Wrappers that read the engine's CallInfo without letting exceptions escape. Each failure is
 * written to the console and replaced by an empty string, null or false. The remote URL reader
 * swaps a URL containing .invalid for the host parsed from the remote contact, and IsConference
 * looks for the conference API marker in that contact.
 */
namespace RenlaVik.ConX.Model
{
    using System;

    using MediaEngineLib;


    public static class CallInfoExtension
    {
        public static string GetSafely_RemoteDisplayName(this CallInfo info)
        {
            try
            {
                return info.RemoteDisplayName;
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(ex);
            }

            return "";
        }

        public static CallRTPStreamInfo GetSafely_RtpInfo(this CallInfo info, string name)
        {
            try
            {
                return info.RTPInfo[name];
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(ex);
            }
            return null;
        }

        public static string GetSafely_RemouteSipUrl(this CallInfo info)
        {
            try
            {
                // Normalize applies Unicode normalization. The contact replaces the URL when it
                // contains .invalid: the text between the first '<' and the first '>' is parsed,
                // or the whole contact if either bracket is missing. If the '>' comes before the
                // '<', Substring throws and the result is an empty string.
                string uri = info.RemoteURL.Normalize();
                if (uri.Contains(".invalid"))
                {
                    string contact = info.RemoteContact;
                    int fpos = contact.IndexOf('<');
                    int bpos = contact.IndexOf('>');
                    if (fpos != -1 && bpos != -1)
                    {
                        contact = contact.Substring(fpos+1, bpos-fpos-1);
                    }
                    uri = SipUri.Parse(contact).Host;
                }
                return uri;
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(ex);
            }

            return "";
        }

        public static string GetSafely_LocalSipUrl(this CallInfo info)
        {
            try
            {
                return info.LocalURL.Normalize();
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(ex);
            }

            return "";
        }

        public static bool IsConferenceAPI(string contact)
        {
            // A plain substring test on the contact; null gives false.
            return contact != null && contact.Contains("+com.avistar.confapi.v");
        }

        public static bool IsConference(this CallInfo info)
        {
            try
            {
                return info != null && IsConferenceAPI(info.RemoteContact);
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(ex);
            }

            return false;
        }

        public static bool IsRemoteEndpointInShareMode(this CallInfo info)
        {
            return info.SignalingInfo.RemoteSIPUserAgent.Contains("SDVO");
        }
    }
}
