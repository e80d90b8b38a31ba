using System;
using System.Diagnostics;
using Windows.Win32;

namespace Windows.Win32.Foundation;
#pragma warning disable 1591

[DebuggerDisplay("{" + nameof(Value) + "}")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.18-beta+dc807e7787")]
public readonly struct PSID : global::System.IEquatable<PSID>
{
    public unsafe readonly void* Value;

    public unsafe PSID(void* value) => Value = value;

    public static unsafe implicit operator void*(PSID value) => value.Value;

    public static unsafe explicit operator PSID(void* value) => new(value);

    public static unsafe bool operator ==(PSID left, PSID right) => (nint)left.Value == (nint)right.Value;

    public static bool operator !=(PSID left, PSID right) => !(left == right);

    public unsafe bool Equals(PSID other) => (IntPtr)Value == (IntPtr)other.Value;

    public override bool Equals(object? obj) => obj is PSID other && Equals(other);

    public override unsafe int GetHashCode() => (int)Value;
}
#pragma warning restore 1591
