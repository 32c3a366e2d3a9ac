/*
 * Describes an audio, video or HID device: read-only identity and type, an EditProperties call
 * taking a parent window handle, and a metering event. IEquatable makes Equals(IAvDevice) part of
 * the contract.
 */
using System;

namespace RenlaVik.ConX.Model
{
    public enum DeviceType
    {
        VideoInput,
 	    AudioInput,
 	    AudioOutput,
        HID,
        /// <summary>
        /// Unknown is fifth (value 4), so an unassigned DeviceType reads VideoInput.
        /// </summary>
        Unknown ,
    }

    public interface IAvDevice : IEquatable<IAvDevice>
    {
        string Id { get; }
        
        string Name { get; }

        string CompositeIdentifier { get; }

        DeviceType Type { get; }
        
        bool IsInternal { get; }

        bool IsSimulted { get; }
 		
        void EditProperties(IntPtr parentWindow);

        event EventHandler<MeteringChangedEventArgs> MeteringValueChanged;
    }
}
