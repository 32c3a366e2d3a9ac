/*
 * Parses a name into SipSchemes ignoring case, and unknown, empty or null names make Enum.Parse
 * throw.
 */
using System;

namespace RenlaVik.ConX.Model
{
    public class SipSchemesType
    {
        public static SipSchemes GetSchemeType(string schemeType)
        {
            return (SipSchemes)Enum.Parse(typeof(SipSchemes), schemeType,true);
        }
    }
}
