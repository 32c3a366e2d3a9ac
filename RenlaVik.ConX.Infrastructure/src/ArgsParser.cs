/*
 * Turns the process's command-line arguments into a DialerLaunchParameters. Parse is the entry
 * point. No arguments returns null. A lone "-h" sets IsHelpNeeded. Any other lone argument is
 * treated as a link: it is normalised and handed to ParseUri, which reads it with SipUri. Two or
 * more arguments are scanned as switch/value pairs. Results are kept in LaunchParameters,
 * IsHelpNeeded and WaitProcessID, and Parse resets these before filling them. HelpShow displays
 * the usage text in a message box.
 */
using System;
using System.Windows;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Infrastructure
{
  /// <summary>
  /// Used here for logging: each item is followed by a space, so {"-r", "5"} becomes "-r 5 " with a
  /// trailing space.
  /// </summary>
  internal static class StringArrayExt
  {
    public static string AsString(this string[] arr)
    {
      var sb = new System.Text.StringBuilder();
      foreach (var item in arr)
      {
        sb.Append(item);
        sb.Append(" ");
      }
      return sb.ToString();
    }
  }

  public class ArgsParser
  {
    public ArgsParser(string[] args, ILogger logger)
    {
      _args = args;
      _logger = logger;
    }

    public bool IsHelpNeeded { get; private set; }
    public string WaitProcessID { get; private set; }

    public DialerLaunchParameters LaunchParameters { get; private set; }

    public DialerLaunchParameters Parse()
    {
      // This return comes before the reset below, so the properties keep whatever an earlier call
      // left in them.
      if (_args == null || _args.Length == 0)
        return null; // Show in Idle mode

      _logger.Info($"ArgsParser.Parse() - Parameters: {_args.AsString()}");

      LaunchParameters = null;
      IsHelpNeeded = false;

      WaitProcessID = null;

      if (_args.Length == 1 && _args[0] != "-h") // Single attribute case
      {
        // Only the custom protocol's name gets its '-' turned into '_'; the rest of the link, and
        // other single arguments, pass through unchanged.
        var uri = _args[0].Contains(_customProtocolName) ? _args[0].Replace(_customProtocolName, _customProtocolName.Replace('-', '_')) : _args[0];

        if (!string.IsNullOrEmpty(uri))
        {
          uri = uri.Replace("//", "");
          uri = uri.TrimEnd('/');

          // Only the listed upper-case escapes are decoded, in table order. Because this runs
          // after the slash handling, a decoded "%2F" stays as "/".
          foreach ( PercentSymbol p in _percentEncoding)
          {
            uri = uri.Replace(p.Percent, p.Symbol);
          }

          _logger.Info($"ArgsParser.parseURI() - Parameters: {uri}");
          LaunchParameters = ParseUri(uri);
        }
      }
      else if (_args.Length == 1 && _args[0] == "-h")
      {
        IsHelpNeeded = true;
      }
      else
      {
        // Each switch is found at its first exact occurrence and takes the next argument as its
        // value, so "-r 100 -p 42" gives Room "100" and Pin "42". A switch in last place sets
        // nothing, "-h" has no branch here, and the next argument is taken even if it is itself a
        // switch.
        LaunchParameters = new DialerLaunchParameters();

        foreach (string s in _switches)
        {
          var i = GetIndexOfSwitch(s);

          if (i != -1 && i < (_args.Length - 1))
          {
            if (s == "-r")
              LaunchParameters.Room = _args[i+1];
            else if (s == "-p")
              LaunchParameters.Pin = _args[i+1];
            else if (s == "-u")
              LaunchParameters.UserName = _args[i + 1];
            else if (s == "-m")
              LaunchParameters.Mode = _args[i + 1];
            else if (s == "-d")
              LaunchParameters.Host = _args[i + 1];
            else if (s == "-v")
              LaunchParameters.CallId = _args[i + 1];
            else if (s == "-w")
              WaitProcessID = _args[i + 1];
          }
        }

        if (string.IsNullOrEmpty(LaunchParameters.Mode))
        {
          LaunchParameters.Mode = DialerLaunchParameters.LAUNCH_MODE_AUDIO_VIDEO;
        }
      }

      return LaunchParameters;
    }

    public void HelpShow()
    {
      MessageBox.Show(Resources.Usage_Help_Text);
    }

    private int GetIndexOfSwitch(string s)
    {
      for (int i = 0; i < _args.Length; i++)
      {
        if (s == _args[i])
          return i;
      }

      return -1;
    }

    /// <summary>
    /// Room comes from the user part and the user name from an unescaped "fromuser" parameter. The
    /// PIN comes from the password in the user info, or else from a "password" parameter. If
    /// anything throws, it is logged and the partly filled object is still returned, with unset
    /// fields left null.
    /// </summary>
    private DialerLaunchParameters ParseUri(string param_uri)
    {
      var ret = new DialerLaunchParameters();

      try
      {
        var sipUri = SipUri.Parse(param_uri);

        ret.Room = string.IsNullOrEmpty(sipUri.User) ? "" : sipUri.User;
        ret.UserName = (sipUri.Parameters.Has("fromuser")) ? sipUri.Parameters.Get("fromuser") : "";
        ret.UserName = SipEscape.UriUserUnescape(ret.UserName);

        ret.Mode = (sipUri.Parameters.Has("mode")) ? sipUri.Parameters.Get("mode") : "";

        ret.Host = sipUri.Host;

        if ( string.IsNullOrEmpty(ret.Mode) )
        {
          ret.Mode = DialerLaunchParameters.LAUNCH_MODE_AUDIO_VIDEO;
        }

        if (string.IsNullOrEmpty(sipUri.Password))
        {
          ret.Pin = (sipUri.Parameters.Has("password")) ? sipUri.Parameters.Get("password") : "";
        }
        else
        {
          ret.Pin = sipUri.Password;
        }
      }
      catch (Exception ex)
      {
        _logger.Exception(ex);
      }
      return ret;
    }

    private string[] _args;
    private ILogger _logger;
    private static readonly string _customProtocolName = "sydenix-conx:";
    private static readonly PercentSymbol[] _percentEncoding =
      { new PercentSymbol { Percent = "%20",Symbol = " " },
        new PercentSymbol { Percent = "%21",Symbol = "!" },
        new PercentSymbol { Percent = "%23",Symbol = "#" },
        new PercentSymbol { Percent = "%24",Symbol = "$" },
        new PercentSymbol { Percent = "%26",Symbol = "&" },
        new PercentSymbol { Percent = "%27",Symbol = "'" },
        new PercentSymbol { Percent = "%28",Symbol = "(" },
        new PercentSymbol { Percent = "%29",Symbol = ")" },
        new PercentSymbol { Percent = "%2A",Symbol = "*" },
        new PercentSymbol { Percent = "%2B",Symbol = "+" },
        new PercentSymbol { Percent = "%2C",Symbol = "," },
        new PercentSymbol { Percent = "%2F",Symbol = "/" },
        new PercentSymbol { Percent = "%3A",Symbol = ":" },
        new PercentSymbol { Percent = "%3B",Symbol = ";" },
        new PercentSymbol { Percent = "%3D",Symbol = "=" },
        new PercentSymbol { Percent = "%3F",Symbol = "?" },
        new PercentSymbol { Percent = "%40",Symbol = "@" },
        new PercentSymbol { Percent = "%5B",Symbol = "[" },
        new PercentSymbol { Percent = "%5D",Symbol = "]" },
        new PercentSymbol { Percent = "%7B",Symbol = "{" },
        new PercentSymbol { Percent = "%7D",Symbol = "}" }
      };

    private static readonly string[] _switches = { "-h", "-r", "-p", "-u", "-d", "-m", "-v", "-w" };

  }
}
