using System;
using System.Collections.Generic;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// A SIP URI read into its parts: scheme:[user[:password]@]host[:port][;name[=value]]...[?headers].
    /// The scheme is one of SipSchemes (any case); port and headers are read over and not kept.
    /// A part that is absent reads as an empty string.
    /// </summary>
    public class SipUri
    {
        private SipUri()
        {
        }

        public string User { get; private set; }

        public string Password { get; private set; }

        public string Host { get; private set; }

        public SipUriParameters Parameters { get; private set; }

        /// <summary>
        /// Throws FormatException for text that is no SIP URI: no known scheme, or no host.
        /// Example: "sip:room:1234@conx.example.com:5061;mode=audio" gives User "room", Password
        /// "1234", Host "conx.example.com" and the parameter mode=audio.
        /// </summary>
        public static SipUri Parse(string uri)
        {
            var colon = uri == null ? -1 : uri.IndexOf(':');
            if (colon <= 0)
            {
                throw new FormatException($"'{uri}' is no SIP URI: it has no scheme.");
            }

            try
            {
                SipSchemesType.GetSchemeType(uri.Substring(0, colon));
            }
            catch (ArgumentException ex)
            {
                throw new FormatException($"'{uri}' is no SIP URI: unknown scheme.", ex);
            }

            var rest = uri.Substring(colon + 1);
            var headers = rest.IndexOf('?');
            if (headers >= 0)
            {
                rest = rest.Substring(0, headers);
            }

            // The user part ends at an '@' that comes before the parameters; a parameter value
            // may hold an '@' of its own, as in ";fromuser=ann@example.com".
            var result = new SipUri { User = string.Empty, Password = string.Empty };
            var at = rest.IndexOf('@');
            var semicolon = rest.IndexOf(';');
            if (at >= 0 && (semicolon < 0 || at < semicolon))
            {
                var userInfo = rest.Substring(0, at);
                var passwordColon = userInfo.IndexOf(':');
                result.User = passwordColon < 0 ? userInfo : userInfo.Substring(0, passwordColon);
                result.Password = passwordColon < 0 ? string.Empty : userInfo.Substring(passwordColon + 1);
                rest = rest.Substring(at + 1);
                semicolon = rest.IndexOf(';');
            }

            var hostPort = semicolon < 0 ? rest : rest.Substring(0, semicolon);
            // An IPv6 host stands in brackets, which keep its colons apart from the port's.
            var portColon = hostPort.IndexOf(':', hostPort.StartsWith("[") ? hostPort.IndexOf(']') + 1 : 0);
            result.Host = portColon < 0 ? hostPort : hostPort.Substring(0, portColon);
            if (result.Host.Length == 0)
            {
                throw new FormatException($"'{uri}' is no SIP URI: it has no host.");
            }

            result.Parameters = new SipUriParameters(semicolon < 0 ? string.Empty : rest.Substring(semicolon + 1));
            return result;
        }
    }

    /// <summary>
    /// The ";name=value" parameters of a SIP URI. Names match in any case; a name given twice
    /// keeps its first value, and a name without a value has the value "".
    /// </summary>
    public class SipUriParameters
    {
        private readonly IDictionary<string, string> _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        internal SipUriParameters(string text)
        {
            foreach (var parameter in text.Split(';'))
            {
                var equals = parameter.IndexOf('=');
                var name = equals < 0 ? parameter : parameter.Substring(0, equals);
                if (name.Length > 0 && !_values.ContainsKey(name))
                {
                    _values[name] = equals < 0 ? string.Empty : parameter.Substring(equals + 1);
                }
            }
        }

        public bool Has(string name)
        {
            return _values.ContainsKey(name);
        }

        /// <summary>
        /// Null when the URI has no such parameter.
        /// </summary>
        public string Get(string name)
        {
            string value;
            return _values.TryGetValue(name, out value) ? value : null;
        }
    }
}
