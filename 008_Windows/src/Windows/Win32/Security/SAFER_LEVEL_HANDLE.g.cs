using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Windows.Win32;

namespace Windows.Win32.Security;
#pragma warning disable 1591

[DebuggerDisplay("{" + nameof(Value) + "}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.18-beta+dc807e7787")]
public readonly struct SAFER_LEVEL_HANDLE : IEquatable<SAFER_LEVEL_HANDLE>
{
    public readonly nint Value;

    public SAFER_LEVEL_HANDLE(nint value) => Value = value;

    public static implicit operator nint(SAFER_LEVEL_HANDLE value) => value.Value;

    public static explicit operator SAFER_LEVEL_HANDLE(nint value) => new(value);

    public static bool operator ==(SAFER_LEVEL_HANDLE left, SAFER_LEVEL_HANDLE right) => left.Value == right.Value;

    public static bool operator !=(SAFER_LEVEL_HANDLE left, SAFER_LEVEL_HANDLE right) => !(left == right);

    public bool Equals(SAFER_LEVEL_HANDLE other) => Value == other.Value;

    public override bool Equals(object? obj) => obj is SAFER_LEVEL_HANDLE other && Equals(other);

    public override int GetHashCode() => Value.GetHashCode();
}
#pragma warning restore 1591
