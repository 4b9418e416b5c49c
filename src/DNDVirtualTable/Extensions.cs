/*
 * Read-only helpers for XPath lookups and for string dictionaries. The XPath helpers return an
 * empty string or 0 when the node is absent, so callers don't have to check for null; the
 * dictionary helpers read and write by key without throwing when a key is missing.
 */
using System.Collections.Generic;
using System.Xml.XPath;

namespace DNDVirtualTable
{
    public static class Extensions
    {
        public static string GetValueIfExists(this XPathNavigator nav, string xpath)
        {
            // Only the first match of the XPath is used; any later matching nodes are ignored.
            XPathNavigator selection = nav.SelectSingleNode(xpath);
            if (selection != null)
                return selection.Value;
            else
                return "";
        }

        public static int GetValueAsIntIfExists(this XPathNavigator nav, string xpath)
        {
            XPathNavigator selection = nav.SelectSingleNode(xpath);
            if (selection != null)
            {
                int val = 0;
                // The TryParse result is ignored, so a value that doesn't parse (for example "abc"
                // or "12.5") also returns 0, the same as a missing node.
                int.TryParse(selection.Value, out val);
                return val;
            }
            else
                return 0;
        }

        /// <summary>
        /// A key never set gives null.
        /// </summary>
        public static string Get(this Dictionary<string, string> dict, string key)
        {
            string value;
            dict.TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// Adds the key, or replaces the value already under it.
        /// </summary>
        public static void Set(this Dictionary<string, string> dict, string key, string value)
        {
            // The indexer overwrites an existing key, where Add would throw on a duplicate.
            dict[key] = value;
        }
    }
}
