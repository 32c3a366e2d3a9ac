/*
 * Declares a settings service keyed by name, with untyped values, two I/O error flags and an error
 * event, and a string-indexed settings object that can be saved.
 */
using System;

namespace RenlaVik.ConX.Model.Config
{
    public interface IGlobalConfigService
    {
        void Update(string settingName, object value);

        object Get(string settingName);

        bool ConfigIoExceptionEnabled { get; set; }

        bool ConfigIoErrorEventEnabled { get; set; }

        event EventHandler ConfigIoErrorEvent;
    }

    public interface ISettings
    {
        object this[string propertyName] { get; set; }

        void Save();
    }
}
