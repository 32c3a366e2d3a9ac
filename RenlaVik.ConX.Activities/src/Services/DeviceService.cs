/*
 * Mirrors the phone engine's camera, microphone and speaker lists into observable collections and
 * tracks the active device of each kind, republishing active-device changes and volume changes as
 * application events. The constructor subscribes to the AvPhone events and Dispose unsubscribes
 * once. The collections stay null until a device enumeration finishes or a plug-and-play event
 * arrives, and both rebuild them from AvPhone. Audio devices sharing a CompositeIdentifier are
 * grouped, so choosing a microphone can switch its matching speaker and the reverse, with each
 * choice written back to AvPhone as the preferred device.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace RenlaVik.ConX.Activities.Services
{
    public class DeviceService : ObservableObject, IDeviceService, IEventSubscriber, IDisposable
    {
        /// <summary>
        /// Audio inputs and outputs grouped by CompositeIdentifier and replaced whole by
        /// ComposeDevices. It starts empty, so pair lookups made before the first compose find no
        /// key and return null instead of throwing.
        /// </summary>
        public Dictionary<string, List<IAvDevice>> AudioIODevicesPairs { get; set; } = new Dictionary<string, List<IAvDevice>>();
        /// <summary>
        /// Lets Dispose run Cleanup at most once.
        /// </summary>
        protected bool Disposed = false;
        private IAvDevice _activeVideoInputDevice;
        private IAvDevice _activeAudioInputDevice;
        private IAvDevice _activeAudioOutputDevice;

        public DeviceService(WellKnownServices wellKnownServices)
        {
            WellKnownServices = wellKnownServices;
            // Only subscribes here; the three device collections stay null until an enumeration or
            // plug-and-play event builds them.
            Init();
        }

        private WellKnownServices WellKnownServices { get; }

        public ObservableCollection<IAvDevice> VideoInputDevices { get; private set; }

        public ObservableCollection<IAvDevice> AudioInputDevices { get; private set; }

        public ObservableCollection<IAvDevice> AudioOutputDevices { get; private set; }

        public IAvDevice ActiveVideoInputDevice
        {
            get => _activeVideoInputDevice;
            // Publishes on every assignment, including null or the device already active; the
            // SetActive methods compare Ids first to avoid repeat events.
            private set
            {
                _activeVideoInputDevice = value;
                VideoInputDeviceChanged.PublishEvent(_activeVideoInputDevice);
            }
        }

        public IAvDevice ActiveAudioInputDevice
        {
            get => _activeAudioInputDevice;
            private set
            {
                _activeAudioInputDevice = value;
                AudioInputDeviceChanged.PublishEvent(_activeAudioInputDevice);
            }
        }

        public IAvDevice ActiveAudioOutputDevice
        {
            get => _activeAudioOutputDevice;
            private set
            {
                _activeAudioOutputDevice = value;
                AudioOutputDeviceChanged.PublishEvent(_activeAudioOutputDevice);
            }
        }

        private void Init()
        {
            SubscribeSelf();
        }

        private void Cleanup()
        {
            UnsubscribeSelf();
        }

        /// <summary>
        /// Each call attaches the handlers again, so calling it twice without UnsubscribeSelf makes
        /// every handler run twice per event.
        /// </summary>
        public void SubscribeSelf()
        {
            WellKnownServices.AvPhone.DeviceEnumerationFinishedEvent += AvPhone_DeviceEnumerationFinishedEvent;
            WellKnownServices.AvPhone.DevicePnpEvent += AvPhone_DevicePnpEvent;
            WellKnownServices.AvPhone.DeviceAvailabilityChangedEvent += AvPhone_DeviceAvailabilityChangedEvent;
            WellKnownServices.AvPhone.AudioInputVolumeChangedEvent += AvPhone_AudioInputVolumeChangedEvent;
            WellKnownServices.AvPhone.AudioOutputVolumeChangedEvent += AvPhone_AudioOutputVolumeChangedEvent;
        }

        /// <summary>
        /// Detaching a handler that is not attached does nothing, so this is harmless after a
        /// previous unsubscribe.
        /// </summary>
        public void UnsubscribeSelf()
        {
            WellKnownServices.AvPhone.DeviceEnumerationFinishedEvent -= AvPhone_DeviceEnumerationFinishedEvent;
            WellKnownServices.AvPhone.DevicePnpEvent -= AvPhone_DevicePnpEvent;
            WellKnownServices.AvPhone.DeviceAvailabilityChangedEvent -= AvPhone_DeviceAvailabilityChangedEvent;
            WellKnownServices.AvPhone.AudioInputVolumeChangedEvent -= AvPhone_AudioInputVolumeChangedEvent;
            WellKnownServices.AvPhone.AudioOutputVolumeChangedEvent -= AvPhone_AudioOutputVolumeChangedEvent;
        }

        /// <summary>
        /// The disposing flag does not change what happens; only the first call reaches Cleanup.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                Cleanup();
                Disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Creates new collection instances on every call instead of clearing the old ones, then
        /// copies each AvPhone list that is not null, so a missing list leaves that collection
        /// empty.
        /// </summary>
        private void InitDeviceCollections()
        {
            VideoInputDevices = new ObservableCollection<IAvDevice>();
            AudioInputDevices = new ObservableCollection<IAvDevice>();
            AudioOutputDevices = new ObservableCollection<IAvDevice>();

            if (WellKnownServices?.AvPhone?.VideoInputDevices != null)
            {
                VideoInputDevices.AddRange(WellKnownServices.AvPhone.VideoInputDevices);
            }

            if (WellKnownServices?.AvPhone?.AudioInputDevices != null)
            {
                AudioInputDevices.AddRange(WellKnownServices.AvPhone.AudioInputDevices);
            }

            if (WellKnownServices?.AvPhone?.AudioOutputDevices != null)
            {
                AudioOutputDevices.AddRange(WellKnownServices.AvPhone.AudioOutputDevices);
            }

            // Pairs are rebuilt from the fresh lists, then the active devices are taken straight
            // from AvPhone without the preference and pairing logic of the SetActive methods; each
            // assignment publishes its change event.
            ComposeDevices();
            ActiveAudioInputDevice = WellKnownServices.AvPhone?.ActiveAudioInputDevice;
            ActiveAudioOutputDevice = WellKnownServices.AvPhone?.ActiveAudioOutputDevice;
            ActiveVideoInputDevice = WellKnownServices.AvPhone?.ActiveVideoInputDevice;
        }

        private void AvPhone_DeviceEnumerationFinishedEvent(object sender, EventArgs e)
        {
            // Every finished enumeration discards and rebuilds all local lists.
            InitDeviceCollections();
        }

        private void AvPhone_DeviceAvailabilityChangedEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Arguments of any other type are ignored. For an audio or video device the order is:
        /// update its list, adopt AvPhone's active device, rebuild pairs, make the event's device
        /// preferred, then let the matching SetActive method read the preference back and resolve
        /// it against the list.
        /// </summary>
        private void AvPhone_DevicePnpEvent(object sender, EventArgs e)
        {
            if (!(e is DevicePnpEventArgs pnpEventArgs))
            {
                return;
            }

            if (VideoInputDevices == null || AudioOutputDevices == null || VideoInputDevices == null)
            {
                InitDeviceCollections();
            }

            // Chosen once so each device case below makes the same call for both plug and unplug.
            Action<ObservableCollection<IAvDevice>, IAvDevice> addFunction = AddDeviceToCollection;

            if (!pnpEventArgs.IsAdded)
            {
                addFunction = RemoveDeviceFromCollection;
            }

            switch (pnpEventArgs.Device.Type)
            {
                case DeviceType.AudioInput:
                {
                    addFunction(AudioInputDevices, pnpEventArgs.Device);
                    ActiveAudioInputDevice = WellKnownServices.AvPhone?.ActiveAudioInputDevice;
                    ComposeDevices();
                    // The event's device is made preferred even when it was unplugged; if the
                    // preference read back is not in the local list, SetActiveAudioInputDevice
                    // changes nothing.
                    WellKnownServices.AvPhone.SetPreferredDevice(pnpEventArgs.Device);
                    SetActiveAudioInputDevice();
                    break;
                }
                case DeviceType.AudioOutput:
                {
                    addFunction(AudioOutputDevices, pnpEventArgs.Device);
                    ActiveAudioOutputDevice = WellKnownServices.AvPhone?.ActiveAudioOutputDevice;
                    ComposeDevices();
                    WellKnownServices.AvPhone.SetPreferredDevice(pnpEventArgs.Device);
                    SetActiveAudioOutputDevice();
                    break;
                }
                case DeviceType.VideoInput:
                {
                    addFunction(VideoInputDevices, pnpEventArgs.Device);
                    ActiveVideoInputDevice = WellKnownServices.AvPhone?.ActiveVideoInputDevice;
                    ComposeDevices();
                    WellKnownServices.AvPhone.SetPreferredDevice(pnpEventArgs.Device);
                    SetActiveVideoInputDevice();
                    break;
                }
                // HID devices are kept in no collection, and their removal is ignored.
                case DeviceType.HID:
                {
                    // A headset plugged in is announced over the conversation by its name.
                    if (pnpEventArgs.IsAdded)
                    {
                        NewHIDPopup_Turn.PublishRequest(new Tuple<bool, string>(true, pnpEventArgs.Device.Name));
                    }
                    break;
                }
            }
        }

        private void ComposeDevices()
        {
            // Until the collections exist the pairs keep their previous content.
            if (AudioInputDevices == null || AudioOutputDevices == null)
            {
                return;
            }

            // Union drops devices present in both lists. Example: mic A and speaker A with
            // identifier X plus speaker B with Y give X mapped to [mic A, speaker A] and Y mapped
            // to [speaker B].
            AudioIODevicesPairs = AudioInputDevices.Union(AudioOutputDevices).GroupBy(d => d.CompositeIdentifier)
                .ToDictionary(g => g.Key, g => g.ToList());
        }

        /// <summary>
        /// Resolves AvPhone's preferred device to the local list entry with the same Id, so callers
        /// compare against instances the collections hold.
        /// </summary>
        private IAvDevice GetPreferredDeviceIfAvailable(DeviceType type)
        {
            IAvDevice dev = WellKnownServices.AvPhone.GetPreferredDevice(type);
            if (dev == null)
            {
                return null;
            }

            try
            {
                switch (type)
                {
                    case DeviceType.VideoInput:
                        // First throws InvalidOperationException when no entry matches; the catch
                        // below turns that into null. Types other than the three listed fall
                        // through to the final null.
                        return VideoInputDevices.First(e => e.Id == dev.Id);
                    case DeviceType.AudioInput:
                        return AudioInputDevices.First(e => e.Id == dev.Id);
                    case DeviceType.AudioOutput:
                        return AudioOutputDevices.First(e => e.Id == dev.Id);
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Returns the device of the opposite audio direction inside the input's own group.
        /// Example: mic A with key X yields speaker A; a group holding only mic A yields null.
        /// </summary>
        private IAvDevice FindCompositePair(IAvDevice input)
        {
            if (input == null || !AudioIODevicesPairs.ContainsKey(input.CompositeIdentifier))
            {
                return null;
            }

            return AudioIODevicesPairs[input.CompositeIdentifier].FirstOrDefault(o =>
                o.Type == (input.Type == DeviceType.AudioInput ? DeviceType.AudioOutput : DeviceType.AudioInput));
        }

        /// <summary>
        /// Searches other groups that hold exactly one device and returns the first of those
        /// devices with the opposite direction, in dictionary enumeration order. Example: mic C in
        /// group Z with Y holding only speaker B yields speaker B. The input's own key must still
        /// exist in the pairs.
        /// </summary>
        private IAvDevice FindNonCompositePair(IAvDevice input)
        {
            if (input == null || !AudioIODevicesPairs.ContainsKey(input.CompositeIdentifier))
            {
                return null;
            }

            return AudioIODevicesPairs.Where(p => p.Key != input.CompositeIdentifier && p.Value.Count == 1)
                .Select(p => p.Value.First())
                .FirstOrDefault(o =>
                    o.Type == (input.Type == DeviceType.AudioInput ? DeviceType.AudioOutput : DeviceType.AudioInput));
        }

        /// <summary>
        /// Switches only when AvPhone's preferred camera is in the local list and differs by Id;
        /// unlike the audio setters it does not write the preference back.
        /// </summary>
        public void SetActiveVideoInputDevice()
        {
            IAvDevice camDevice = GetPreferredDeviceIfAvailable(DeviceType.VideoInput);

            // No need to configure if the active device is the same
            if (camDevice == null || ActiveVideoInputDevice?.Id == camDevice.Id)
            {
                return;
            }

            ActiveVideoInputDevice = camDevice;
        }

        /// <summary>
        /// Example: active mic A belongs to headset X and the preferred mic C stands alone in Z. C
        /// has no composite speaker while A does, so a lone speaker such as speaker B from Y is
        /// chosen. C becomes active and preferred, then the speaker is switched only if one was
        /// found and it differs from the active one.
        /// </summary>
        public void SetActiveAudioInputDevice()
        {
            IAvDevice micDevice = GetPreferredDeviceIfAvailable(DeviceType.AudioInput);

            // No need to configure if the active device is the same
            if (micDevice == null || ActiveAudioInputDevice?.Id == micDevice.Id)
            {
                return;
            }

            IAvDevice pairedAudioOutput = FindCompositePair(micDevice);
            if (FindCompositePair(ActiveAudioInputDevice) != null && pairedAudioOutput == null)
            {
                // if current active device is split composite pair, now select non-composite speaker first if paired speaker not exist
                pairedAudioOutput = FindNonCompositePair(micDevice);
            }

            ActiveAudioInputDevice = micDevice;
            WellKnownServices.AvPhone.SetPreferredDevice(ActiveAudioInputDevice);

            // Skipping here avoids republishing and re-preferring the speaker already active.
            if (pairedAudioOutput == null || pairedAudioOutput.Id == ActiveAudioOutputDevice?.Id)
            {
                return;
            }

            ActiveAudioOutputDevice = pairedAudioOutput;
            WellKnownServices.AvPhone.SetPreferredDevice(ActiveAudioOutputDevice);
        }

        /// <summary>
        /// Mirror of SetActiveAudioInputDevice with the roles of speaker and microphone swapped: a
        /// standalone microphone is sought only when the current speaker had a composite partner
        /// and the new one has none.
        /// </summary>
        public void SetActiveAudioOutputDevice()
        {
            IAvDevice speakerDevice = GetPreferredDeviceIfAvailable(DeviceType.AudioOutput);

            // No need to configure if the active device is the same
            if (speakerDevice == null || ActiveAudioOutputDevice?.Id == speakerDevice.Id)
            {
                return;
            }

            IAvDevice pairedAudioInput = FindCompositePair(speakerDevice);
            if (FindCompositePair(ActiveAudioOutputDevice) != null && pairedAudioInput == null)
            {
                // if current active device is split composite pair, now select non-composite mic first if paired mic not exist
                pairedAudioInput = FindNonCompositePair(speakerDevice);
            }

            ActiveAudioOutputDevice = speakerDevice;
            WellKnownServices.AvPhone.SetPreferredDevice(ActiveAudioOutputDevice);

            if (pairedAudioInput == null || pairedAudioInput.Id == ActiveAudioInputDevice?.Id)
            {
                return;
            }

            ActiveAudioInputDevice = pairedAudioInput;
            WellKnownServices.AvPhone.SetPreferredDevice(ActiveAudioInputDevice);
        }

        /// <summary>
        /// Adds only when Contains does not already find the device, so repeated plug events for it
        /// leave one entry; removal below matches on Id instead.
        /// </summary>
        private void AddDeviceToCollection(ObservableCollection<IAvDevice> devs, IAvDevice dev)
        {
            if (!devs.Contains(dev))
            {
                devs.Add(dev);
            }
        }

        private void RemoveDeviceFromCollection(ObservableCollection<IAvDevice> devs, IAvDevice dev)
        {
            // ToList snapshots the matches so the collection is not changed while being
            // enumerated; every entry with the Id is removed, and a null device removes nothing.
            IEnumerable<IAvDevice> devicesToBeRemoved = devs.Where(d => d != null && dev != null && d.Id == dev.Id).ToList();

            foreach (IAvDevice device in devicesToBeRemoved)
            {
                devs.Remove(device);
            }
        }

        private void AvPhone_AudioOutputVolumeChangedEvent(object sender, EventArgs e)
        {
            // Events carrying any other argument type publish nothing.
            if (e is VolumeChangedEventArgs args)
            {
                AudioOutputVolumeChanged.PublishEvent(args.Value);
            }
        }

        private void AvPhone_AudioInputVolumeChangedEvent(object sender, EventArgs e)
        {
            // Same filtering as the output handler, forwarding the microphone volume value.
            if (e is VolumeChangedEventArgs args)
            {
                AudioInputVolumeChanged.PublishEvent(args.Value);
            }
        }
    }
}
