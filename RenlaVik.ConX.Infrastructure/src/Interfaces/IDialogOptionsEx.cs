using System;
using System.Collections.Generic;
using System.Windows;

namespace RenlaVik.ConX.Infrastructure.Interfaces
{
    /// <summary>
    /// Describes a dialog for IDialogService: its view, its parameters, where it opens, and what
    /// runs after it closes.
    /// </summary>
    public interface IDialogOptionsEx
    {
        /// <summary>
        /// Gets a URI to the resource containing the view of the Dialog
        /// </summary>
        Uri View { get; }

        /// <summary>
        /// Gets a Dictionary of name-value pairs of the parameters that are passed to our custom dialog window
        /// </summary>
        IDictionary<string, object> Paremeters { get; }

        /// <summary>
        /// Allows for specifying position of the Dialog Window with respect to the position of the playing the role as parent Rectangle's position
        /// </summary>
        Rect GetStartPosition(Rect parentRect);

        /// <summary>
        /// Allows for specifying postDialogAction to happen right after the dialog has been closed
        /// </summary>
        Action PostDialogAction { get; }

        /// <summary>
        /// Puts your dialog's window to specific startup location, where a startup location is defined by WindowStartupLocation enumeration
        /// </summary>
        WindowStartupLocation WindowStartupLocation { get; set; }
    }
}
