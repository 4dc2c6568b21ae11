// Stand-in for the CPF UI framework's application and platform classes (CPF.Platform.Application,
// OperatingSystemType, the Windows/Mac/Linux platforms and the Skia drawing factory): Initialize
// records the platforms; Run builds the window and returns when it closes, or at once when no
// display is set. Nothing is drawn.
using System;
using System.Collections.Generic;
using CPF.Controls;
using CPF.Drawing;

namespace CPF.Platform
{
    public enum OperatingSystemType
    {
        Windows,
        WinNT,
        OSX,
        Mac,
        macOS,
        Linux,
    }

    /// <summary>What a platform gives the framework (windows, clipboard, screens).</summary>
    public abstract class RuntimePlatform
    {
    }

    public static class Application
    {
        static readonly List<(OperatingSystemType, RuntimePlatform, DrawingFactory)> platforms = new();

        /// <summary>True where windows could be shown: Windows and macOS, or a set DISPLAY/WAYLAND_DISPLAY.</summary>
        public static bool HasDisplay =>
            System.OperatingSystem.IsWindows() || System.OperatingSystem.IsMacOS()
            || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY"))
            || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("WAYLAND_DISPLAY"));

        public static void Initialize(params (OperatingSystemType, RuntimePlatform, DrawingFactory)[] platformInfos)
        {
            platforms.Clear();
            platforms.AddRange(platformInfos);
        }

        static Window mainWindow;

        public static void Run(Window window)
        {
            mainWindow = window;
            window.Show();
            if (HasDisplay) window.WaitClosed();
        }

        public static void Exit()
        {
            mainWindow?.Close();
        }
    }
}

namespace CPF.Windows
{
    public class WindowsPlatform : CPF.Platform.RuntimePlatform
    {
        public WindowsPlatform(bool perMonitorDpiAware = false) { }
    }
}

namespace CPF.Mac
{
    public class MacPlatform : CPF.Platform.RuntimePlatform
    {
    }
}

namespace CPF.Linux
{
    public class LinuxPlatform : CPF.Platform.RuntimePlatform
    {
    }
}

namespace CPF.Skia
{
    public class SkiaDrawingFactory : CPF.Drawing.DrawingFactory
    {
    }
}
