// Part of the stand-in for STARFACE's UCI client library (not available here): the java.lang and
// java.util types that the library hands out.
using System;
using System.Collections.Generic;

namespace java.lang
{
    public class Integer
    {
        private readonly int value;

        public Integer(int value)
        {
            this.value = value;
        }

        public int intValue()
        {
            return value;
        }

        public string toString()
        {
            return value.ToString();
        }
    }
}

namespace java.util
{
    public class List
    {
        private readonly IList<object> items;

        public List(IEnumerable<object> items)
        {
            this.items = new List<object>(items);
        }

        public int size()
        {
            return items.Count;
        }

        public object get(int index)
        {
            return items[index];
        }

        public Iterator iterator()
        {
            return new Iterator(items.GetEnumerator());
        }
    }

    public class Iterator
    {
        private readonly IEnumerator<object> items;
        private bool hasNextItem;

        internal Iterator(IEnumerator<object> items)
        {
            this.items = items;
            hasNextItem = items.MoveNext();
        }

        public bool hasNext()
        {
            return hasNextItem;
        }

        public object next()
        {
            object item = items.Current;
            hasNextItem = items.MoveNext();
            return item;
        }
    }

    /// <summary>
    /// A point in time as milliseconds since 1970 (UTC).
    /// </summary>
    public class Date
    {
        private readonly long time;

        public Date(long time)
        {
            this.time = time;
        }

        public long getTime()
        {
            return time;
        }

        /// <summary>
        /// Minutes west of UTC at this time in the local time zone (-60 in Central Europe).
        /// </summary>
        public int getTimezoneOffset()
        {
            DateTime utc = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(time);
            return -(int)TimeZoneInfo.Local.GetUtcOffset(utc).TotalMinutes;
        }
    }
}
