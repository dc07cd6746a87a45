using System.Collections.Generic;

namespace Dimensions
{
    /// <summary>
    /// A (name, length) pair used as a grouping key in duplicate-file detection. Two pairs are
    /// equal when both parts are equal, so files of the same name and size fall in one group.
    /// </summary>
    public class NamedLength<TName, TLen>
    {
        private readonly TName name;
        private readonly TLen length;

        public NamedLength(TName name, TLen length)
        {
            this.name = name;
            this.length = length;
        }

        public override bool Equals(object obj)
        {
            NamedLength<TName, TLen> other = obj as NamedLength<TName, TLen>;
            return other != null
                && EqualityComparer<TName>.Default.Equals(name, other.name)
                && EqualityComparer<TLen>.Default.Equals(length, other.length);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<TName>.Default.GetHashCode(name) * 31
                + EqualityComparer<TLen>.Default.GetHashCode(length);
        }
    }
}
