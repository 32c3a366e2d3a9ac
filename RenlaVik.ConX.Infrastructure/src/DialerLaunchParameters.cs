/*
 * Holds dialer launch settings as a data contract, with extension checks for querying them. The
 * mode checks compare Mode to the string constants with exact, case-sensitive Equals. Each returns
 * false for a null object, but Mode itself must be non-null; ArgsParser ensures this by defaulting
 * it to the audio-video value.
 */
using System.Runtime.Serialization;

namespace RenlaVik.ConX.Infrastructure
{
  [DataContract]
  public class DialerLaunchParameters
  {
    [DataMember]
    public string UserName { get; set; }

    [DataMember]
    public string Room { get; set; }

    [DataMember]
    public string Pin { get; set; }

    [DataMember]
    public string Mode { get; set; }

    [DataMember]
    public string Host { get; set; }

    [DataMember]
    public string CallId { get; set; }

    [DataMember]
    public const string LAUNCH_MODE_AUDIO_ONLY = "audioonly";

    public const string LAUNCH_MODE_AUDIO_VIDEO = "audiovideo";
    public const string LAUCNH_MODE_PRESENTATION_ONLY = "presentationonly";
    public const string LAUNCH_MODE_VIDEO_VIEW_ONLY = "videoviewonly";
  }

  public static class DialerLaunchParametersEx
  {
    /// <summary>
    /// Only a non-empty Room is required; Pin, Host, UserName and Mode may still be empty.
    /// </summary>
    public static bool IsFullyDefined(this DialerLaunchParameters @this)
    {
      return @this != null && !string.IsNullOrEmpty(@this.Room);
    }

    public static bool IsAudioOnlyMode(this DialerLaunchParameters @this)
    {
      return @this != null && @this.Mode.Equals( DialerLaunchParameters.LAUNCH_MODE_AUDIO_ONLY );
    }

    public static bool IsAudioVideoMode(this DialerLaunchParameters @this)
    {
      return @this != null && @this.Mode.Equals( DialerLaunchParameters.LAUNCH_MODE_AUDIO_VIDEO );
    }

    public static bool IsPresentationOnlyMode(this DialerLaunchParameters @this)
    {
      return @this != null && @this.Mode.Equals(DialerLaunchParameters.LAUCNH_MODE_PRESENTATION_ONLY);
    }

    public static bool IsVideoViewOnlyMode(this DialerLaunchParameters @this)
    {
      return @this != null && @this.Mode.Equals(DialerLaunchParameters.LAUNCH_MODE_VIDEO_VIEW_ONLY);
    }
  }
}
