/*
 * Three fixed-capacity UTF-16 buffers of 64, 128 and 256 chars, stored inline with sequential
 * Unicode layout so they can sit inside interop structures. ToString() and Equals read the content
 * as text ending at the first null char, while CopyTo, ToArray and ToString(int) return raw chars
 * by count. Strings and spans convert into a buffer by copying and zero-filling the unused tail,
 * and SliceAtNull recovers the text on the way back.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Windows.Win32.Foundation;
using static System.Runtime.CompilerServices.Unsafe;

namespace Windows.Win32;
#pragma warning disable 1591

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct __char_64
{
    /// <summary>
    /// Capacity in chars; Length returns this constant, never the length of the stored text.
    /// </summary>
    private const int SpanLength = 64;

    public unsafe fixed char Value[SpanLength];

    public readonly int Length => SpanLength;

    public readonly unsafe void CopyTo(Span<char> target, int length = SpanLength)
    {
        // Pinning keeps the buffer's address fixed while the span reads it, since the struct may
        // live inside a movable heap object.
        fixed (char* p = Value)
        {
            ReadOnlySpan<char> span = new ReadOnlySpan<char>(p, SpanLength);
            // Slice throws when length is negative or above 64, and CopyTo throws when target is
            // shorter than length.
            span.Slice(0, length).CopyTo(target);
        }
    }

    /// <summary>
    /// Copies the first length chars verbatim, including any terminator and the zeros after it.
    /// </summary>
    public readonly unsafe char[] ToArray(int length = SpanLength)
    {
        fixed (char* p = Value)
        {
            ReadOnlySpan<char> span = new ReadOnlySpan<char>(p, SpanLength);
            return span.Slice(0, length).ToArray();
        }
    }

    public readonly unsafe bool Equals(ReadOnlySpan<char> value)
    {
        fixed (char* p = Value)
        {
            ReadOnlySpan<char> span = new ReadOnlySpan<char>(p, SpanLength);
            // A 64-char value is compared with the whole buffer, since a full buffer has no
            // terminator; otherwise only the text before the first null counts, so a buffer
            // holding "abc" and zeros equals "abc" but not "ab".
            return value.Length == SpanLength ? span.SequenceEqual(value) : span.SliceAtNull().SequenceEqual(value);
        }
    }

    /// <summary>
    /// A null string becomes an empty span, which matches a buffer whose first char is null.
    /// </summary>
    public readonly bool Equals(string value) => Equals(value.AsSpan());

    public readonly unsafe string ToString(int length)
    {
        fixed (char* p = Value)
        {
            ReadOnlySpan<char> span = new ReadOnlySpan<char>(p, SpanLength);
            // Unlike ToString(), does not stop at a null, so embedded zeros end up in the string.
            return span.Slice(0, length).ToString();
        }
    }

    public override readonly unsafe string ToString()
    {
        fixed (char* p = Value)
        {
            // With no null in the buffer, all 64 chars are returned.
            return new ReadOnlySpan<char>(p, SpanLength).SliceAtNull().ToString();
        }
    }

    /// <summary>
    /// A string longer than 64 chars makes the span conversion throw.
    /// </summary>
    public static implicit operator __char_64(string value) => value.AsSpan();

    [SuppressMessage("Style", "IDE0060", Justification = "SkipInit")]
    [SuppressMessage("Performance", "IDE0251:Make member \'readonly\'", Justification = "SkipInit")]
    public unsafe static implicit operator __char_64(ReadOnlySpan<char> value)
    {
        // Leaving result uninitialized works because the copy and the Clear below together write
        // all 64 chars.
        SkipInit(out __char_64 result);
        var span = new Span<char>(result.Value, SpanLength);
        value.CopyTo(span);
        int written = value.Length;
        // Copying "abc" gives written 3 and clears chars 3 to 63, leaving the text
        // null-terminated; a 64-char value clears nothing.
        span.Slice(written, SpanLength - written).Clear();
        return result;
    }
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct __char_128
{
    /// <summary>
    /// Same members as the 64-char buffer, so every bound here ends at 128.
    /// </summary>
    private const int SpanLength = 128;

    public unsafe fixed char Value[SpanLength];

    public readonly int Length => SpanLength;

    public readonly unsafe void CopyTo(Span<char> target, int length = SpanLength)
    {
        fixed (char* p = Value)
        {
            ReadOnlySpan<char> span = new ReadOnlySpan<char>(p, SpanLength);
            span.Slice(0, length).CopyTo(target);
        }
    }

    public readonly unsafe char[] ToArray(int length = SpanLength)
    {
        fixed (char* p = Value)
        {
            ReadOnlySpan<char> span = new ReadOnlySpan<char>(p, SpanLength);
            return span.Slice(0, length).ToArray();
        }
    }

    public readonly unsafe bool Equals(ReadOnlySpan<char> value)
    {
        fixed (char* p = Value)
        {
            ReadOnlySpan<char> span = new ReadOnlySpan<char>(p, SpanLength);
            // A 129-char value never matches, as the text before the first null is at most 128
            // chars.
            return value.Length == SpanLength ? span.SequenceEqual(value) : span.SliceAtNull().SequenceEqual(value);
        }
    }

    public readonly bool Equals(string value) => Equals(value.AsSpan());

    public readonly unsafe string ToString(int length)
    {
        fixed (char* p = Value)
        {
            ReadOnlySpan<char> span = new ReadOnlySpan<char>(p, SpanLength);
            return span.Slice(0, length).ToString();
        }
    }

    public override readonly unsafe string ToString()
    {
        fixed (char* p = Value)
        {
            return new ReadOnlySpan<char>(p, SpanLength).SliceAtNull().ToString();
        }
    }

    public static implicit operator __char_128(string value) => value.AsSpan();

    [SuppressMessage("Style", "IDE0060", Justification = "SkipInit")]
    [SuppressMessage("Performance", "IDE0251:Make member \'readonly\'", Justification = "SkipInit")]
    public unsafe static implicit operator __char_128(ReadOnlySpan<char> value)
    {
        SkipInit(out __char_128 result);
        var span = new Span<char>(result.Value, SpanLength);
        value.CopyTo(span);
        int written = value.Length;
        // For a 5-char value this clears 123 chars, indexes 5 to 127.
        span.Slice(written, SpanLength - written).Clear();
        return result;
    }
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct __char_256
{
    private const int SpanLength = 256;

    public unsafe fixed char Value[SpanLength];

    public readonly int Length => SpanLength;

    public readonly unsafe void CopyTo(Span<char> target, int length = SpanLength)
    {
        fixed (char* p = Value)
        {
            ReadOnlySpan<char> span = new ReadOnlySpan<char>(p, SpanLength);
            span.Slice(0, length).CopyTo(target);
        }
    }

    public readonly unsafe char[] ToArray(int length = SpanLength)
    {
        fixed (char* p = Value)
        {
            ReadOnlySpan<char> span = new ReadOnlySpan<char>(p, SpanLength);
            return span.Slice(0, length).ToArray();
        }
    }

    public readonly unsafe bool Equals(ReadOnlySpan<char> value)
    {
        fixed (char* p = Value)
        {
            ReadOnlySpan<char> span = new ReadOnlySpan<char>(p, SpanLength);
            return value.Length == SpanLength ? span.SequenceEqual(value) : span.SliceAtNull().SequenceEqual(value);
        }
    }

    public readonly bool Equals(string value) => Equals(value.AsSpan());

    public readonly unsafe string ToString(int length)
    {
        fixed (char* p = Value)
        {
            ReadOnlySpan<char> span = new ReadOnlySpan<char>(p, SpanLength);
            return span.Slice(0, length).ToString();
        }
    }

    public override readonly unsafe string ToString()
    {
        fixed (char* p = Value)
        {
            return new ReadOnlySpan<char>(p, SpanLength).SliceAtNull().ToString();
        }
    }

    public static implicit operator __char_256(string value) => value.AsSpan();

    [SuppressMessage("Style", "IDE0060", Justification = "SkipInit")]
    [SuppressMessage("Performance", "IDE0251:Make member \'readonly\'", Justification = "SkipInit")]
    public unsafe static implicit operator __char_256(ReadOnlySpan<char> value)
    {
        SkipInit(out __char_256 result);
        var span = new Span<char>(result.Value, SpanLength);
        value.CopyTo(span);
        int written = value.Length;
        // With 256 chars written the slice starts at 256 with length 0, which Span allows, so no
        // terminator is stored.
        span.Slice(written, SpanLength - written).Clear();
        return result;
    }
}

#pragma warning restore 1591
