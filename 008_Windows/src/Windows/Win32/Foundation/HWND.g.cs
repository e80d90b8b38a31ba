using System;
using System.Diagnostics;
using Windows.Win32;

namespace Windows.Win32.Foundation;
#pragma warning disable 1591

[DebuggerDisplay("{" + nameof(Value) + "}")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.18-beta+dc807e7787")]
public readonly struct HWND : global::System.IEquatable<HWND>
{
    public readonly nint Value;

    public HWND(nint value) => Value = value;

    public static HWND Null => default;

    public bool IsNull => Value == 0;

    public static implicit operator nint(HWND value) => value.Value;

    public static explicit operator HWND(nint value) => new(value);

    public static bool operator ==(HWND left, HWND right) => left.Value == right.Value;

    public static bool operator !=(HWND left, HWND right) => !(left == right);

    public bool Equals(HWND other) => Value == other.Value;

    public override bool Equals(object? obj) => obj is HWND other && Equals(other);

    public override int GetHashCode() => Value.GetHashCode();
}
#pragma warning restore 1591
