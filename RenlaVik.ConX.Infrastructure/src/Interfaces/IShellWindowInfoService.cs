/*
 * Read-write shell window state: active and topmost flags, a title, a WPF ResizeMode, and width
 * and height as doubles.
 */
using System.Windows;

namespace RenlaVik.ConX.Infrastructure.Interfaces
{
    public interface IShellWindowInfoService
    {
        bool IsShellWindowActive { get; set; }

        bool IsShellWindowTopmost { get; set; }

        string ShellWindowTitle { get; set; }

        ResizeMode ShellWindowResizeMode { get; set; }

        double ShellWindowWidth { get; set; }

        double ShellWindowHeight { get; set; }
    }
}
