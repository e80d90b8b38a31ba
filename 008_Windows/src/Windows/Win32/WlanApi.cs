/*
 * Implements IWlanApi by passing each call and its out results straight to the matching PInvoke
 * method, returning its WIN32_ERROR unchanged.
 */
using System;
using System.Collections.Generic;
using Windows.Win32.Foundation;
using Windows.Win32.NetworkManagement.WiFi;

namespace Windows.Win32;

public class WlanApi : IWlanApi
{
    /// <summary>
    /// The handle opened here is what the other two methods take, so it must be obtained first and
    /// disposed by the caller when done.
    /// </summary>
    public WIN32_ERROR WlanOpenHandle(uint dwClientVersion, out uint pdwNegotiatedVersion, out SafeWlanHandle pClientHandle) =>
        PInvoke.WlanOpenHandle(dwClientVersion, out pdwNegotiatedVersion, out pClientHandle);

    public WIN32_ERROR WlanEnumInterfaces(SafeWlanHandle hClientHandle, out WLAN_INTERFACE_INFO[] pInterfaceList) =>
        PInvoke.WlanEnumInterfaces(hClientHandle, out pInterfaceList);

    public WIN32_ERROR WlanGetProfileList(SafeWlanHandle hClientHandle, Guid interfaceGuid, out List<PInvoke.WlanProfileInfo> pProfileList) =>
        PInvoke.WlanGetProfileList(hClientHandle, interfaceGuid, out pProfileList);
}
