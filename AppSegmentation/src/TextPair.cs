/*
 * An immutable pair with value equality. Both components are set once in the constructor and
 * exposed read-only. Equals and GetHashCode compare and hash them through the default equality
 * comparers, and ToString wraps them in separator strings fetched from Messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace App.Segmentation
{
    internal sealed class TextPair<TFirst, TSecond>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TFirst first;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TSecond second;
        [System.Diagnostics.DebuggerHidden]
        public TextPair(TFirst first, TSecond second)
        {
            this.first = first;
            this.second = second;
        }
        public TFirst First
        {
            get
            {
                return this.first;
            }
        }
        public TSecond Second
        {
            get
            {
                return this.second;
            }
        }
        [System.Diagnostics.DebuggerHidden]
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(Messages.GetString(1754));
            builder.Append(this.first);
            builder.Append(Messages.GetString(1773));
            builder.Append(this.second);
            builder.Append(Messages.GetString(1786));
            return builder.ToString();
        }
        [System.Diagnostics.DebuggerHidden]
        public override bool Equals(object value)
        {
            // The as-cast gives null both for null and for any other type, including pairs with
            // different type arguments.
            TextPair<TFirst, TSecond> other = value as TextPair<TFirst, TSecond>;
            if (other != null && EqualityComparer<TFirst>.Default.Equals(this.first, other.first))
            {
                return EqualityComparer<TSecond>.Default.Equals(this.second, other.second);
            }
            // This line is reached only when other is null or the first components differ. The
            // result is whether the Int32 stored at Constants offset 1372 is non-zero.
            return Constants.ReadInt32(1372) != 0;
        }
        [System.Diagnostics.DebuggerHidden]
        public override int GetHashCode()
        {
            // The seed and both multipliers come from Constants. The hash is m2 * (m1 * seed +
            // hash(first)) + hash(second), so swapping the two components usually changes it; in
            // unchecked arithmetic, overflow wraps around.
            int hash = Constants.ReadInt32(1376);
            hash = Constants.ReadInt32(1380) * hash + EqualityComparer<TFirst>.Default.GetHashCode(this.first);
            hash = Constants.ReadInt32(1384) * hash + EqualityComparer<TSecond>.Default.GetHashCode(this.second);
            return hash;
        }
    }
}
