/*
 * A device contract that provides, for each of video input, audio input and audio output, an
 * observable list, a read-only active device and a parameterless Set method. It also inherits
 * SubscribeSelf, UnsubscribeSelf and Dispose through IEventSubscriber.
 */
using System;
using System.Collections.ObjectModel;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Infrastructure.Interfaces
{
    public interface IDeviceService : IEventSubscriber, IDisposable
    {
        ObservableCollection<IAvDevice> VideoInputDevices { get; }

        ObservableCollection<IAvDevice> AudioInputDevices { get; }

        ObservableCollection<IAvDevice> AudioOutputDevices { get; }

        IAvDevice ActiveVideoInputDevice { get; }

        IAvDevice ActiveAudioInputDevice { get; }

        IAvDevice ActiveAudioOutputDevice { get; }

        void SetActiveVideoInputDevice();

        void SetActiveAudioInputDevice();

        void SetActiveAudioOutputDevice();
    }
}
