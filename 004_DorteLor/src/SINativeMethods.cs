using System;
using System.Runtime.InteropServices;

namespace DorteLor
{
    /// <summary>
    /// user32 calls. Where there is no user32 (Mono on Linux), FindWindow finds nothing and
    /// SetForegroundWindow does nothing.
    /// </summary>
    public static class SINativeMethods
    {
        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindowNative(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindowNative(IntPtr hWnd);

        public static IntPtr FindWindow(string lpClassName, string lpWindowName)
        {
            try
            {
                return FindWindowNative(lpClassName, lpWindowName);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return IntPtr.Zero;
            }
        }

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            try
            {
                return hWnd != IntPtr.Zero && SetForegroundWindowNative(hWnd);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return false;
            }
        }
    }
}
