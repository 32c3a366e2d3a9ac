using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows;

namespace RenlaVik.ConX.Model.DataSharing
{

    /// <summary>
    /// Defines data sharing share target type.
    /// </summary>
    public enum TargetType
    {
        /// <summary>
        /// Explicit values keep the numeric mapping stable for anything that stores or transmits
        /// it.
        /// </summary>
        Monitor = 0,
        AppWindow = 1
    }

    /// <summary>
    /// Defines delta flags for any change in the change period.
    /// </summary>
    public enum DeltaFlag
    {
        /// <summary>
        /// Tells delta lists whether a target appeared, changed or went away during the last change
        /// period.
        /// </summary>
        New      = 0,
        Modified = 1,
        Deleted  = 2
    }

    /// <summary>
    /// Describes data sharing target.
    /// </summary>
    public interface ITarget : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        IntPtr Id { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        /// <value>The display name of the target.</value>
        string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the flag.
        /// </summary>
        /// <value>The flag defining state of the target.</value>
        DeltaFlag Flag { get; set; }
        
        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The target type.</value>
        TargetType Type { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
        bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets the icon of the target.
        /// </summary>
        /// <value>The icon of the target.</value>
        ImageSource Icon { get; set; }

        /// <summary>
        /// Gets the rectangle of the target.
        /// </summary>
        /// <value>The rectangle.</value>
        Int32Rect Rect { get; }
    }

    /// <summary>
    /// Describes data sharing targets.
    /// </summary>
    public interface ITargets
    {
        /// <summary>
        /// Gets complete list of monitors.
        /// </summary>
        /// <value>The monitors.</value>
        IList<ITarget> Monitors { get; }

        /// <summary>
        /// Gets list of monitors that was changed within the change period.
        /// </summary>
        /// <value>The monitors delta.</value>
        IList<ITarget> MonitorsDelta { get; }

        /// <summary>
        /// Gets complete list of the windows.
        /// </summary>
        /// <value>The applications.</value>
        IList<ITarget> Applications { get; }

        /// <summary>
        /// Gets list of windows that was changed within the change period.
        /// </summary>
        /// <value>The applications delta.</value>
        IList<ITarget> ApplicationsDelta { get; }

        /// <summary>
        /// Gets the monitor number.
        /// </summary>
        /// <param name="targetId">Id of the target.</param>
        /// <returns>Monitor number from the target id.</returns>
        long GetMonitorNumber(string targetId);

        /// <summary>
        /// Gets the application window handle from target id.
        /// </summary>
        /// <param name="targetId">Id of the target.</param>
        /// <returns>IntPtr.</returns>
        IntPtr GetAppWindowHandle(string targetId);

        /// <summary>
        /// Queries the apps.
        /// </summary>
        /// <param name="ignoreTitle">if set to <c>true</c> [ignore title].</param>
        /// <returns>IList&lt;ITarget&gt;.</returns>
        IList<ITarget> QueryApps(bool ignoreTitle);
    }

    /// <summary>
    /// Draws an outline around the object being shared; dispose it to remove the outline.
    /// </summary>
    public interface ISharedObjectOutliner : IDisposable
    {
        void Open(object p);
    }

    public interface ISharedObjectOutlinerFactory
    {
        /// <summary>
        /// Creates one outliner per target, so each shared target gets its own outline.
        /// </summary>
        ISharedObjectOutliner NewOutlinerForTarget(ITarget target);
    }
}
