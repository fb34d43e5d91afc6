/*
 * Plain serialisable data holders: two classes that each wrap one url string, and a start and end
 * pair of longs.
 */
using System;

namespace LANVEVEX.Model
{
    [Serializable]
    public class Url
    {
        public string url;
    }

    [Serializable]
    public class BinaryUrl
    {
        public string url;
    }

    [Serializable]
    public class TimeInfo
    {
        public long start;
        public long end;
    }
}
