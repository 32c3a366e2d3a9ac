using System;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Infrastructure.Services
{
    /// <summary>
    /// Tracks the registration status of the phone
    /// </summary>
    public class RegistrationStateTrackingService : IRegistrationStateTrackingService, IDisposable
    {
        #region Fields

        private IAvPhone _avPhone;
        private bool disposed;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or Sets a value indicating whether this instance supress the registration event invocation.
        /// </summary>
        /// <value>
        /// <c>true</c> if [supress event invocation]; otherwise, <c>false</c>.
        /// </value>
        public bool SupressEventInvocation { get; set; }

        #endregion Properties

        #region Constructor

        public RegistrationStateTrackingService(IAvPhone avPhone)
        {
            _avPhone = avPhone ?? throw new NullReferenceException("avPhone must be not null");
            // The phone's event now holds a reference to this service, keeping it alive as long as
            // the phone until Dispose unsubscribes.
            _avPhone.RegistrationStateChangedEvent += OnRegistrationStateChanged;
        }

        #endregion Constructor

        #region Private methods

        private void OnRegistrationStateChanged(object obj, EventArgs e)
        {
            // While this is true, state changes are dropped rather than queued, so listeners never
            // receive them after it is cleared.
            if (!SupressEventInvocation)
            {
                PhoneRegistrationStateChanged.PublishEvent(e);
            }
        }

        #endregion Private methods

        #region IDisposable implementation

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        private void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls, and a finalizer run after Dispose, do nothing.
            if (disposed || _avPhone == null)
            {
                return;
            }

            // The phone is touched only on the Dispose path, because during finalization other
            // managed objects may already have been finalized.
            if (disposing)
            {
                _avPhone.RegistrationStateChangedEvent -= OnRegistrationStateChanged;
                GC.SuppressFinalize(this);
            }
            disposed = true;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="RegistrationStateTrackingService"/> class.
        /// </summary>
        ~RegistrationStateTrackingService()
        {
            Dispose(false);
        }

        #endregion IDisposable implementation
    }
}
