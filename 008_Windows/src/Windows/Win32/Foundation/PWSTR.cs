/*
 * Wraps a raw pointer to a mutable null-terminated UTF-16 string so native signatures can take it
 * by value. Equality and hashing compare the pointer address, not the characters. Length, string
 * conversion and span creation all go through PCWSTR, and PWSTR converts to PCWSTR implicitly.
 */
using System.Diagnostics;

namespace Windows.Win32.Foundation
{
    [DebuggerDisplay("{Value}")]
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.18-beta+dc807e7787")]
    public readonly struct PWSTR : System.IEquatable<PWSTR>
    {
        public readonly unsafe char* Value;

        public unsafe PWSTR(char* value)
        {
            this.Value = value;
        }

        public static unsafe implicit operator char*(PWSTR value) => value.Value;

        public static unsafe implicit operator PWSTR(char* value) => new PWSTR(value);

        public static unsafe bool operator ==(PWSTR left, PWSTR right) => (nint)left.Value == (nint)right.Value;
        public static bool operator !=(PWSTR left, PWSTR right) => !(left == right);

        public unsafe bool Equals(PWSTR other) => (nint)this.Value == (nint)other.Value;

        public override bool Equals(object obj) => obj is PWSTR d && Equals(d);

        /// <summary>
        /// On 64-bit processes the cast keeps only the low 32 bits of the address, so different
        /// pointers can collide, but equal pointers always hash alike.
        /// </summary>
        public override unsafe int GetHashCode() => unchecked((int)this.Value);

        public static unsafe implicit operator PCWSTR(PWSTR value) => new PCWSTR(value.Value);

        public unsafe int Length => new PCWSTR(this.Value).Length;

        public override unsafe string ToString() => new PCWSTR(this.Value).ToString();

        /// <summary>
        /// Convert a null-terminated character sequence into a <see cref="global::System.Span"/> that contains all characters from the first character until the first null character in the sequence.
        /// </summary>
        /// <returns><see cref="global::System.Span"/></returns>
        public unsafe global::System.Span<char> AsSpan()
        {
            // A null pointer gives an empty span rather than being read.
            if (this.Value == null)
            {
                return default;
            }

            // The span aliases the native buffer: writes through it change that memory, and it
            // stays valid only while the buffer does.
            return new global::System.Span<char>(this.Value, this.Length);
        }

        private string DebuggerDisplay => this.ToString();
    }
}
