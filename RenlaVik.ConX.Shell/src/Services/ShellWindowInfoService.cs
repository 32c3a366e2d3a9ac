/*
 * Holds the shell window's active and topmost flags, title, resize mode and size as plain settable
 * values, with no change notification or validation of its own.
 */
using System.Windows;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Services
{
    public class ShellWindowInfoService : IShellWindowInfoService
    {
        public bool IsShellWindowActive { get; set; }

        public bool IsShellWindowTopmost { get; set; }

        public string ShellWindowTitle { get; set; }

        public ResizeMode ShellWindowResizeMode { get; set; }

        public double ShellWindowWidth { get; set; }

        public double ShellWindowHeight { get; set; }
    }
}
