using System.Collections.Generic;

namespace DateTypes
{
    /// <summary>
    /// A (name, time) pair used as a grouping key in duplicate-file detection. Two pairs are equal
    /// when both parts are equal, so files of the same name and timestamp fall in one group.
    /// </summary>
    public class NamedTimestamp<TName, TTime>
    {
        private readonly TName name;
        private readonly TTime time;

        public NamedTimestamp(TName name, TTime time)
        {
            this.name = name;
            this.time = time;
        }

        public override bool Equals(object obj)
        {
            NamedTimestamp<TName, TTime> other = obj as NamedTimestamp<TName, TTime>;
            return other != null
                && EqualityComparer<TName>.Default.Equals(name, other.name)
                && EqualityComparer<TTime>.Default.Equals(time, other.time);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<TName>.Default.GetHashCode(name) * 31
                + EqualityComparer<TTime>.Default.GetHashCode(time);
        }
    }
}
