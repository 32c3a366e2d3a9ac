using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model.Config;
using System;
using System.ComponentModel.Composition;

namespace RenlaVik.ConX
{
    /// <summary>
    /// Resolved by this contract name in DialerBootstrapper.CreateShell.
    /// </summary>
    [Export("GlobalConfigService", typeof(IGlobalConfigService))]
    public class GlobalConfigService : IGlobalConfigService
    {
        protected ISettings Settings;

        [ImportingConstructor]
        public GlobalConfigService(
            [Import("AppSettings")] ISettings settings)
        {
            Settings = settings;
            // With these defaults, errors raise ConfigIoErrorEvent but are not rethrown. Get then
            // returns null, and Update leaves the stored value as it was.
            ConfigIoExceptionEnabled = false;
            ConfigIoErrorEventEnabled = true;
        }

        /// <summary>
        /// Saves the whole settings store on every call. A name that is null or empty throws before
        /// anything is written.
        /// </summary>
        public void Update(string settingName, object value)
        {
            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("Setting name must be provided");
            }

            try
            {
                Settings[settingName] = value;
                Settings.Save();
            }
            catch (Exception ex)
            {
                OnConfigIoError(ex);
            }
        }

        /// <summary>
        /// With ConfigIoExceptionEnabled false, an unknown name or a read failure returns null
        /// instead of throwing.
        /// </summary>
        public object Get(string settingName)
        {
            object data = null;
            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("Setting name must be provided");
            }

            try
            {
                data = Settings[settingName];
            }
            catch (Exception ex)
            {
                OnConfigIoError(ex);
            }

            return data;
        }

        #region IGlobalConfigService Members

        /// <summary>
        /// ConfigIoException setting. True will throw exception. False will not throw exception.
        /// </summary>
        public bool ConfigIoExceptionEnabled { get; set; }

        /// <summary>
        /// ConfigIoErrorEvent setting. True will allow the subscriber to handle the error, if there are subscribers. False will not allow the event to be triggered.
        /// </summary>
        public bool ConfigIoErrorEventEnabled { get; set; }

        public event EventHandler ConfigIoErrorEvent;

        /// <summary>
        /// Handles the ConfigIoException
        /// </summary>
        /// <param name="ex">Exception to be handled</param>
        private void OnConfigIoError(Exception ex)
        {
            // Logging happens first, so the error is recorded even when a handler or the rethrow
            // ends the call.
            ApplicationLogger.Query()?.Exception(ex);

            if (ConfigIoErrorEventEnabled)
                ConfigIoErrorEvent?.Invoke(this, new ConfigIoErrorEventArgs(ex));

            if (ConfigIoExceptionEnabled)
                throw ex;
        }

        #endregion //IGlobalConfigService Members
    }
}
