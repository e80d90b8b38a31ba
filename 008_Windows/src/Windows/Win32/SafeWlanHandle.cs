/*
 * Owns a WLAN client handle and closes it with WlanCloseHandle; values 0 and -1 count as invalid
 * and are never closed.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace Windows.Win32;

public sealed class SafeWlanHandle : SafeHandleZeroOrMinusOneIsInvalid
{
    private SafeWlanHandle()
        : base(true)
    {
    }

    public SafeWlanHandle(nint preexistingHandle, bool ownsHandle)
        : base(ownsHandle)
    {
        SetHandle(preexistingHandle);
    }

    /// <summary>
    /// WlanCloseHandle returning 0 counts as a successful release.
    /// </summary>
    protected override unsafe bool ReleaseHandle() => PInvoke.WlanCloseHandle(new Foundation.HANDLE(DangerousGetHandle()), null) == 0;
}
