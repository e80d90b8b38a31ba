/*
 * Puts three wireless LAN calls behind an interface so callers can swap implementations.
 * WlanOpenHandle opens a client handle, which the other two calls need. Each call returns a
 * WIN32_ERROR status and passes its results through out parameters.
 */
using System;
using System.Collections.Generic;
using Windows.Win32.Foundation;

namespace Windows.Win32
{
    public interface IWlanApi
    {
        WIN32_ERROR WlanOpenHandle(uint dwClientVersion, out uint pdwNegotiatedVersion, out SafeWlanHandle pClientHandle);

        WIN32_ERROR WlanEnumInterfaces(SafeWlanHandle hClientHandle, out NetworkManagement.WiFi.WLAN_INTERFACE_INFO[] pInterfaceList);

        WIN32_ERROR WlanGetProfileList(SafeWlanHandle hClientHandle, Guid interfaceGuid, out List<PInvoke.WlanProfileInfo> pProfileList);
    }
}
