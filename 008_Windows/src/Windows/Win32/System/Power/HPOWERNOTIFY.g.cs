using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Windows.Win32;

namespace Windows.Win32.System.Power;
#pragma warning disable 1591

[DebuggerDisplay("{" + nameof(Value) + "}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.18-beta+dc807e7787")]
public readonly struct HPOWERNOTIFY : IEquatable<HPOWERNOTIFY>
{
    public readonly nint Value;

    public HPOWERNOTIFY(nint value) => Value = value;

    public static HPOWERNOTIFY Null => default;

    public bool IsNull => Value == 0;

    public static implicit operator nint(HPOWERNOTIFY value) => value.Value;

    public static explicit operator HPOWERNOTIFY(nint value) => new(value);

    public static bool operator ==(HPOWERNOTIFY left, HPOWERNOTIFY right) => left.Value == right.Value;

    public static bool operator !=(HPOWERNOTIFY left, HPOWERNOTIFY right) => !(left == right);

    public bool Equals(HPOWERNOTIFY other) => Value == other.Value;

    public override bool Equals(object? obj) => obj is HPOWERNOTIFY other && Equals(other);

    public override int GetHashCode() => Value.GetHashCode();
}
#pragma warning restore 1591
