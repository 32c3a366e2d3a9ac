using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace RenlaVik.ConX.Assets.Helpers
{
    /// <summary>
    /// Valid when the value names a folder that exists (the recording and transcript roots).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public class PathValidationAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            var path = value as string;
            return !string.IsNullOrWhiteSpace(path) && Directory.Exists(path);
        }
    }

    /// <summary>
    /// A SIP address of record: an optional "sip:"/"sips:" scheme, then user@host[:port].
    /// An empty value is left to [Required].
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public class AORValidationAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            var text = value as string;
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }

            var parts = SipAddressRules.RemoveScheme(text).Split('@');
            return parts.Length == 2 && parts[0].Length > 0 && !parts[0].Any(char.IsWhiteSpace)
                   && SipAddressRules.IsHostAndPort(parts[1]);
        }
    }

    /// <summary>
    /// A registrar address: an optional "sip:"/"sips:" scheme, then a host name or IP address with
    /// an optional ":port". An empty value is left to [Required].
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public class SipHostAddressValidationAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            var text = value as string;
            return string.IsNullOrEmpty(text) || SipAddressRules.IsHostAndPort(SipAddressRules.RemoveScheme(text));
        }
    }

    /// <summary>
    /// The proxy port: empty (not set), or a number from 1 to 65535.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public class PortValidationAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            var text = value as string;
            return string.IsNullOrEmpty(text) || SipAddressRules.IsPort(text);
        }
    }

    /// <summary>
    /// The room format of the dial view: letters, digits, the SIP URI punctuation and %XX escapes,
    /// without "@@" or "::". An empty value is valid.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public class RoomFormatValidationAttribute : ValidationAttribute
    {
        private static readonly Regex UnescapedChars = new Regex(@"^([-\.!~*'()&=+@$,;:?\/_a-zA-Z0-9]|(%[a-fA-F0-9]{2}))+$");

        public override bool IsValid(object value)
        {
            var text = value as string;
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }

            return UnescapedChars.IsMatch(text) && text.IndexOf("@@", StringComparison.Ordinal) == -1 &&
                   text.IndexOf("::", StringComparison.Ordinal) == -1;
        }
    }

    internal static class SipAddressRules
    {
        private static readonly string[] Schemes = { "sip:", "sips:" };

        public static string RemoveScheme(string text)
        {
            foreach (var scheme in Schemes)
            {
                if (text.StartsWith(scheme, StringComparison.OrdinalIgnoreCase))
                {
                    return text.Substring(scheme.Length);
                }
            }
            return text;
        }

        /// <summary>
        /// host, host:port, [IPv6] or [IPv6]:port; the host is a DNS name or an IPv4 address.
        /// </summary>
        public static bool IsHostAndPort(string text)
        {
            string rest;
            if (text.StartsWith("["))
            {
                var end = text.IndexOf(']');
                if (end < 0)
                {
                    return false;
                }
                IPAddress address;
                if (!IPAddress.TryParse(text.Substring(1, end - 1), out address) ||
                    address.AddressFamily != AddressFamily.InterNetworkV6)
                {
                    return false;
                }
                rest = text.Substring(end + 1);
            }
            else
            {
                var colon = text.IndexOf(':');
                var host = colon < 0 ? text : text.Substring(0, colon);
                rest = colon < 0 ? string.Empty : text.Substring(colon);
                var kind = Uri.CheckHostName(host);
                if (kind != UriHostNameType.Dns && kind != UriHostNameType.IPv4)
                {
                    return false;
                }
            }

            return rest.Length == 0 || (rest[0] == ':' && IsPort(rest.Substring(1)));
        }

        public static bool IsPort(string text)
        {
            int port;
            return int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out port) && port >= 1 && port <= 65535;
        }
    }
}
