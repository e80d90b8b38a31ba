using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Windows.Win32;

namespace Windows.Win32.Foundation;
#pragma warning disable 1591

[DebuggerDisplay("{DebuggerDisplay}")]
public unsafe readonly struct PCWSTR : IEquatable<PCWSTR>
{
    public readonly char* Value;

    public PCWSTR(char* value) => Value = value;

    public static explicit operator char*(PCWSTR value) => value.Value;

    public static implicit operator PCWSTR(char* value) => new(value);

    /// <inheritdoc/>
    public bool Equals(PCWSTR other) => (IntPtr)Value == (IntPtr)other.Value;

    /// <inheritdoc/>
    public override bool Equals(object? obj) => obj is PCWSTR other && Equals(other);

    /// <inheritdoc/>
    public override int GetHashCode() => (int)Value;

    /// <summary>Gets the length.</summary>
    public int Length
    {
        get
        {
            char* p = Value;
            if (p == null)
            {
                return 0;
            }

            while (*p != '\0')
            {
                p++;
            }

            return checked((int)(p - Value));
        }
    }

    public override string? ToString() => Value == null ? null : new string(Value);

    public ReadOnlySpan<char> AsSpan() => Value == null ? default(ReadOnlySpan<char>) : new ReadOnlySpan<char>(Value, Length);

    private string DebuggerDisplay => ToString();
}
#pragma warning restore 1591
