/*
 * Guard helpers grouped by the kind of value they check. Each returns quietly when its argument
 * passes. Otherwise it throws ArgumentException, or its subclass ArgumentOutOfRangeException,
 * naming the parameter given in name.
 */
using System;
using System.Collections.Generic;

namespace LANVEVEX.Utility
{
    public static class ThrowIf
    {
        public static class String
        {
            public static void IsNullOrEmpty(string value, string name)
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("Must not be null or empty.", name);
                }
            }
        }

        public static class Value
        {
            /// <summary>
            /// Zero counts as invalid: 0 and -5 throw, while 1 passes.
            /// </summary>
            public static void IsZeroOrNegative(int value, string name)
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException(name, value, "Must be positive.");
                }
            }
        }

        public static class Collection
        {
            public static void IsNullOrEmpty<T>(ICollection<T> list, string name)
            {
                // Null is tested first, so Count is never read on a null list; an empty list
                // throws the same exception.
                if (list == null || list.Count == 0)
                {
                    throw new ArgumentException("Must not be null or empty.", name);
                }
            }
        }
    }
}
