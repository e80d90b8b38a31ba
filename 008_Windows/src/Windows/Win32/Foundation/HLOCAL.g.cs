using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Windows.Win32;

namespace Windows.Win32.Foundation;
#pragma warning disable 1591

[DebuggerDisplay("{" + nameof(Value) + "}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.18-beta+dc807e7787")]
public readonly struct HLOCAL : IEquatable<HLOCAL>
{
    public unsafe readonly void* Value;

    public unsafe HLOCAL(void* value) => Value = value;

    public static unsafe implicit operator void*(HLOCAL value) => value.Value;

    public static unsafe explicit operator HLOCAL(void* value) => new(value);

    public static unsafe bool operator ==(HLOCAL left, HLOCAL right) => (nint)left.Value == (nint)right.Value;

    public static bool operator !=(HLOCAL left, HLOCAL right) => !(left == right);

    public unsafe bool Equals(HLOCAL other) => (nint)Value == (nint)other.Value;

    public override bool Equals(object? obj) => obj is HLOCAL other && Equals(other);

    public override unsafe int GetHashCode() => (int)Value;

    public static unsafe implicit operator nint(HLOCAL value) => new IntPtr(value.Value);

    public static unsafe explicit operator HLOCAL(IntPtr value) => new(value.ToPointer());

    public static unsafe explicit operator HLOCAL(UIntPtr value) => new(value.ToPointer());
}
