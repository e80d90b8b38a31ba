using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using static System.Runtime.CompilerServices.Unsafe;

namespace Windows.Win32;
#pragma warning disable 1591

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.18-beta+dc807e7787")]
public static class InlineArrayIndexerExtensions
{
    public static ReadOnlySpan<char> SliceAtNull(this ReadOnlySpan<char> value)
    {
        int index = value.IndexOf('\0');
        return index < 0 ? value : value.Slice(0, index);
    }
}
#pragma warning restore 1591
