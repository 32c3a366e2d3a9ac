/*
 * Wraps the application's generated user settings as an ISettings exported under "AppSettings".
 * When the UpdateSettings flag is set, the constructor pulls values from the previous application
 * version with Upgrade, then clears the flag and saves, so the migration runs once. Indexer writes
 * are only persisted when Save is called.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model.Config;
using System.ComponentModel.Composition;

namespace RenlaVik.ConX
{
    [Export("AppSettings", typeof(ISettings))]
    public class AppSettings : ISettings
    {
        public AppSettings(
        )
        {
            if (Properties.Settings.Default.UpdateSettings)
            {
                Properties.Settings.Default.Upgrade();
                //Preserve state
                Properties.Settings.Default.UpdateSettings = false;
                Properties.Settings.Default.Save();
            }
        }

        public object this[string propertyName]
        {
            get
            {
                return Properties.Settings.Default[propertyName];
            }
            set
            {
                Properties.Settings.Default[propertyName] = value;
            }
        }

        public void Save()
        {
            Properties.Settings.Default.Save();
        }
    }
}
