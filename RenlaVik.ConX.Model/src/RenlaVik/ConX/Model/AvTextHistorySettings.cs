/*
 * Exposes the media engine's text history settings through the model interface. Each property
 * reads or writes the wrapped engine object on every access and keeps no copy. The constructor
 * stores the dispatcher, logger and engine object. DefaultHistoryRoot is read-only, while autosave
 * and HistoryRoot can be changed.
 */
namespace RenlaVik.ConX.Model
{
    using System.Windows.Threading;

    public class AvTextHistorySettings : IAvTextHistorySettings
    {
        private MediaEngineLib.TextHistorySettings _lowLevelTextHistorySettings;
        private ILogger _logger;
        private Dispatcher _disp;

        public AvTextHistorySettings(Dispatcher disp, ILogger logger, MediaEngineLib.TextHistorySettings textHistorySettings)
        {
            _disp = disp;
            _logger = logger;
            // Every property dereferences this engine object without a check, so it must be
            // non-null.
            _lowLevelTextHistorySettings = textHistorySettings;
        }

        public bool IsAutosaveEnabled
        {
            get
            {
                return _lowLevelTextHistorySettings.IsAutosaveEnabled;
            }
            set
            {
                _lowLevelTextHistorySettings.IsAutosaveEnabled = value;
            }
        }

        public string DefaultHistoryRoot
        {
            get
            {
                return _lowLevelTextHistorySettings.DefaultHistoryRoot;
            }
        }

        public string HistoryRoot
        {
            get
            {
                return _lowLevelTextHistorySettings.HistoryRoot;
            }
            set
            {
                _lowLevelTextHistorySettings.HistoryRoot = value;
            }
        }
    }
}
