// What netstandard2.0 lacks and the code of this part uses: the index/range types behind
// text[..n] / text[2..], string.Split with a string separator, Dictionary.GetValueOrDefault,
// KeyValuePair deconstruction.
using System.Collections.Generic;

namespace System
{
    /// <summary>
    /// Keeps a from-end position as the bitwise complement of its value, so one int carries both
    /// number and side. FromEnd(2) stores ~2 = -3; Value turns -3 back into 2, and IsFromEnd reads
    /// the sign.
    /// </summary>
    internal readonly struct Index
    {
        private readonly int _value;

        public Index(int value, bool fromEnd = false)
        {
            // Negative input is refused because the sign bit is reserved to mark a from-end index.
            if (value < 0) throw new ArgumentOutOfRangeException(nameof(value));
            _value = fromEnd ? ~value : value;
        }

        public static Index Start => new Index(0);
        public static Index End => new Index(0, true);
        public int Value => _value < 0 ? ~_value : _value;
        public bool IsFromEnd => _value < 0;
        public static Index FromStart(int value) => new Index(value);
        public static Index FromEnd(int value) => new Index(value, true);
        /// <summary>
        /// For a from-end index the offset is length minus Value: ^2 on length 10 gives 8. No
        /// bounds check is done here; Range does it.
        /// </summary>
        public int GetOffset(int length) => IsFromEnd ? length - Value : Value;
        public static implicit operator Index(int value) => FromStart(value);
    }

    internal readonly struct Range
    {
        public Range(Index start, Index end)
        {
            Start = start;
            End = end;
        }

        public Index Start { get; }
        public Index End { get; }
        public static Range StartAt(Index start) => new Range(start, Index.End);
        public static Range EndAt(Index end) => new Range(Index.Start, end);
        public static Range All => new Range(Index.Start, Index.End);

        public (int Offset, int Length) GetOffsetAndLength(int length)
        {
            int start = Start.GetOffset(length), end = End.GetOffset(length);
            // Casting to uint turns a negative offset into a huge number, so one compare rejects
            // both below zero and past the end. For length 5, 1..^1 gives start 1 and end 4,
            // returning (1, 3).
            if ((uint)end > (uint)length || (uint)start > (uint)end) throw new ArgumentOutOfRangeException(nameof(length));
            return (start, end - start);
        }
    }
}

internal static class StringSplitPolyfill
{
    public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
    {
        key = pair.Key;
        value = pair.Value;
    }

    /// <summary>
    /// A missing key returns defaultValue instead of throwing as the indexer would.
    /// </summary>
    public static TValue GetValueOrDefault<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default)
        => dictionary.TryGetValue(key, out var value) ? value : defaultValue;

    /// <summary>
    /// Wraps the separator in a one-element array for the framework overload. The default count of
    /// int.MaxValue means no limit on parts.
    /// </summary>
    public static string[] Split(this string value, string separator, int count = int.MaxValue, StringSplitOptions options = StringSplitOptions.None)
        => value.Split(new[] { separator }, count, options);
}
