/*
 * Two process-wide lists of names. Each getter returns the same mutable list, so callers fill and
 * edit it in place.
 */
using System.Collections.Generic;

namespace DNDVirtualTable
{
    public static class Lists
    {
        private static List<string> _languages = new List<string>();

        public static List<string> Languages
        {
            get { return _languages; }
        }

        private static List<string> _dieties = new List<string>();

        public static List<string> Dieties
        {
            get { return _dieties; }
        }
    }
}
