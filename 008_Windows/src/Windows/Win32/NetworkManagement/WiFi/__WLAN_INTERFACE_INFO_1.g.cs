using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using static System.Runtime.CompilerServices.Unsafe;

namespace Windows.Win32.NetworkManagement.WiFi;
#pragma warning disable 1591

public struct __WLAN_INTERFACE_INFO_1
{
    private const int SpanLength = 1;

    public WLAN_INTERFACE_INFO _0;

    public readonly int Length => SpanLength;

    public readonly unsafe void CopyTo(Span<WLAN_INTERFACE_INFO> target, int length = SpanLength)
    {
        fixed (WLAN_INTERFACE_INFO* p = &_0)
        {
            ReadOnlySpan<WLAN_INTERFACE_INFO> span = new ReadOnlySpan<WLAN_INTERFACE_INFO>(p, SpanLength);
            span.Slice(0, length).CopyTo(target);
        }
    }

    public readonly unsafe WLAN_INTERFACE_INFO[] ToArray(int length = SpanLength)
    {
        fixed (WLAN_INTERFACE_INFO* p = &_0)
        {
            ReadOnlySpan<WLAN_INTERFACE_INFO> span = new ReadOnlySpan<WLAN_INTERFACE_INFO>(p, SpanLength);
            return span.Slice(0, length).ToArray();
        }
    }

    [SuppressMessage("Style", "IDE0060", Justification = "SkipInit")]
    [SuppressMessage("Performance", "IDE0251:Make member \'readonly\'", Justification = "SkipInit")]
    public unsafe static implicit operator __WLAN_INTERFACE_INFO_1(ReadOnlySpan<WLAN_INTERFACE_INFO> value)
    {
        SkipInit(out __WLAN_INTERFACE_INFO_1 result);
        var span = new Span<WLAN_INTERFACE_INFO>(&result._0, SpanLength);
        value.CopyTo(span);
        int written = value.Length;
        span.Slice(written, SpanLength - written).Clear();
        return result;
    }
}

#pragma warning restore 1591
