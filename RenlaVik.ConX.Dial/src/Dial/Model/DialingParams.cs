/*
 * Carries what one dial needs, namely the destination, the phone mode and the audio-only flag,
 * from the view into DialViewModel's dialing command.
 */
using RenlaVik.ConX.Dial.ViewModels;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Dial.Model
{
    public class DialingParams
    {
        public CallDestinationViewModel Destination { get; set; }
        public PhoneMode Mode { get; set; }
        public bool IsAudioOnly { get; set; }
    }
}
