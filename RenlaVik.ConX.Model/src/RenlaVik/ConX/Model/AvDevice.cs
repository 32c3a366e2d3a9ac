/*
 * Wraps an engine Device as an IAvDevice, passing its identity and properties through and mapping
 * between engine device types and the model's DeviceType in both directions. The event accessors
 * and the timer callback share _meteringLock, the handler chain and the timer. This keeps
 * enabling, polling and disabling of the engine's input-level indicator from interleaving.
 * Equality and hashing rest only on Type and Id.
 */
using System;
using System.Threading;
using MediaEngineLib;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// One engine device. Two wrappers of the same device are equal. Metering runs only while
    /// MeteringValueChanged has handlers: the first handler enables the device's input-level
    /// indicator and starts polling it, the last one removed stops both.
    /// </summary>
    public class AvDevice : IAvDevice
    {
        /// <summary>
        /// Polling interval for the input level, giving ten readings per second.
        /// </summary>
        private const int MeteringPeriodMs = 100;

        private readonly Device _device;
        private readonly object _meteringLock = new object();
        private EventHandler<MeteringChangedEventArgs> _meteringValueChanged;
        private Timer _meteringTimer;

        public AvDevice(Device device)
        {
            _device = device;
        }

        public Device LowLevelDevice
        {
            get { return _device; }
        }

        public string Id
        {
            get { return _device.UniqueId; }
        }

        public string Name
        {
            get { return _device.Name; }
        }

        public string CompositeIdentifier
        {
            get { return _device.CompositeIdentifier; }
        }

        public DeviceType Type
        {
            get { return TranslateType(_device.Type); }
        }

        public bool IsInternal
        {
            get { return _device.IsInternal; }
        }

        // The engine's simulated device (the phone simulates devices in audio-only and
        // share-and-view modes) is of no device type.
        public bool IsSimulted
        {
            get { return Type == DeviceType.Unknown; }
        }

        public void EditProperties(IntPtr parentWindow)
        {
            // The window handle is narrowed to 32 bits for the engine call; in a 64-bit process
            // ToInt32 throws OverflowException if the handle value does not fit.
            _device.EditProperties(parentWindow.ToInt32());
        }

        public event EventHandler<MeteringChangedEventArgs> MeteringValueChanged
        {
            add
            {
                lock (_meteringLock)
                {
                    // A device that reports no input-level indicator still accepts handlers, but
                    // no timer is started, so they are never raised.
                    if (_meteringValueChanged == null && (_device.Indicators & DVDeviceIndicator.DVDI_InputLevel) != 0)
                    {
                        _device.EnableMetering(DVDeviceIndicator.DVDI_InputLevel);
                        // A due time of zero fires the first reading at once, on a thread-pool
                        // thread.
                        _meteringTimer = new Timer(OnMeteringTimer, null, 0, MeteringPeriodMs);
                    }
                    _meteringValueChanged += value;
                }
            }
            remove
            {
                lock (_meteringLock)
                {
                    _meteringValueChanged -= value;
                    // Checking the timer keeps devices that never started metering from having
                    // DisableMetering called on them.
                    if (_meteringValueChanged == null && _meteringTimer != null)
                    {
                        _meteringTimer.Dispose();
                        _meteringTimer = null;
                        _device.DisableMetering(DVDeviceIndicator.DVDI_InputLevel);
                    }
                }
            }
        }

        private void OnMeteringTimer(object state)
        {
            EventHandler<MeteringChangedEventArgs> handler;
            double value;
            lock (_meteringLock)
            {
                handler = _meteringValueChanged;
                // A callback already queued when the last handler is removed finds null here and
                // returns, so the device is not queried after metering was disabled.
                if (handler == null)
                {
                    return;
                }
                value = _device.QueryMeteringValue(DVDeviceIndicator.DVDI_InputLevel);
            }
            // Raised outside the lock, so a slow handler does not block subscribing or
            // unsubscribing on other threads.
            handler(this, new MeteringChangedEventArgs { Value = value });
        }

        /// <summary>
        /// HID has no case here, so HID and Unknown both become DVDT_Unknown; only the three
        /// capture and render types survive a round trip.
        /// </summary>
        public static DVDeviceType TranslateType(DeviceType type)
        {
            switch (type)
            {
                case DeviceType.VideoInput:
                    return DVDeviceType.DVDT_VideoCapture;
                case DeviceType.AudioInput:
                    return DVDeviceType.DVDT_AudioCapture;
                case DeviceType.AudioOutput:
                    return DVDeviceType.DVDT_AudioRender;
                default:
                    return DVDeviceType.DVDT_Unknown;
            }
        }

        public static DeviceType TranslateType(DVDeviceType type)
        {
            switch (type)
            {
                case DVDeviceType.DVDT_VideoCapture:
                    return DeviceType.VideoInput;
                case DVDeviceType.DVDT_AudioCapture:
                    return DeviceType.AudioInput;
                case DVDeviceType.DVDT_AudioRender:
                    return DeviceType.AudioOutput;
                case DVDeviceType.DVDT_HumanInterface:
                    return DeviceType.HID;
                default:
                    return DeviceType.Unknown;
            }
        }

        public bool Equals(IAvDevice other)
        {
            // Compares Type and Id ordinally, so two wrappers of one device are equal, and two
            // devices with null ids and the same type are equal too.
            return other != null && other.Type == Type && string.Equals(other.Id, Id);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IAvDevice);
        }

        public override int GetHashCode()
        {
            // A null Id hashes like an empty one; equal objects share Id and Type, so their hashes
            // always match.
            return (Id ?? string.Empty).GetHashCode() ^ (int)Type;
        }
    }
}
