/*
 * Percent-encodes and decodes a fixed set of SIP URI delimiter characters with literal string
 * replacements. Null or empty input is returned unchanged.
 */
namespace RenlaVik.ConX.Model
{
    public static class SipEscape
    {
        public static string UriParameterEscape(string unescapedString)
        {
            var escapedString = unescapedString;
            if (!string.IsNullOrEmpty(unescapedString))
            {
                // The percent sign itself is not encoded, so an input that already holds "%3B"
                // passes through, and UriUserUnescape later turns it into ";".
                escapedString = escapedString.Replace(";", "%3B");
                escapedString = escapedString.Replace("?", "%3F");
                escapedString = escapedString.Replace("@", "%40");
                escapedString = escapedString.Replace("=", "%3D");
                escapedString = escapedString.Replace(",", "%2C");
                escapedString = escapedString.Replace(" ", "%20");
            }

            return escapedString;
        }

        public static string UriUserUnescape(string escapedString)
        {
            var unescapedString = escapedString;
            if (!string.IsNullOrEmpty(unescapedString))
            {
                // Decoding also maps "%3A" to ":", which the escape side never produces. It
                // matches only these uppercase sequences, so "%3b" is left as is.
                unescapedString = unescapedString.Replace("%3A", ":");
                unescapedString = unescapedString.Replace("%3B", ";");
                unescapedString = unescapedString.Replace("%3F", "?");
                unescapedString = unescapedString.Replace("%40", "@");
                unescapedString = unescapedString.Replace("%3D", "=");
                unescapedString = unescapedString.Replace("%2C", ",");
                unescapedString = unescapedString.Replace("%20", " ");
            }

            return unescapedString;
        }
    }
}
