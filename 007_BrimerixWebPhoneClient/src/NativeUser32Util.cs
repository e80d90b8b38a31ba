/*
 * Exposes the Win32 ShowWindow call and SW_HIDE, the command that hides a window.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.WebPhoneClient
{
    public static class NativeUser32Util
    {
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
    }

    public static class NativeConsts
    {
        public const int SW_HIDE = 0;
    }
}
