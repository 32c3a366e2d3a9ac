/*
 * Plain settable holder of three participant language strings, unvalidated.
 */
namespace RenlaVik.ConX.Infrastructure
{
  public class ParticipantLanguageParameters
  {
    public string Speaking { get; set; }

    public string Translate { get; set; }

    public string Transcription { get; set; }
  }
}
