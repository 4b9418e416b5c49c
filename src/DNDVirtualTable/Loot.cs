/*
 * Models a looted item as a type, a list of names and a list of URLs. When there are several
 * names, a display name is composed from them, such as a base item followed by an enhancement.
 * Names can also be built from the name attributes of XML rules elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;

namespace DNDVirtualTable
{
    public class Loot
    {
        private string _type;
        private List<string> _urls;
        private List<string> _names;
        private bool _equipped;

        public Loot()
        {
            Urls = new List<string>();
            Names = new List<string>();
        }

        public string Type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        public List<string> Urls
        {
            get { return this._urls; }
            private set { this._urls = value; }
        }

        public List<string> Names
        {
            get { return this._names; }
            private set { this._names = value; }
        }

        public bool Equipped
        {
            get { return this._equipped; }
            set { this._equipped = value; }
        }

        public string Name
        {
            get
            {
                // With exactly one name, that name is returned as is; with no names, Names[0]
                // throws ArgumentOutOfRangeException.
                if (Names.Count > 1)
                {
                    return GetName(Names);
                }
                else return Names[0];
            }
        }

        /// <summary>
        /// Example: names ["Longsword", "Flaming Weapon"] give "Flaming Longsword". "Weapon", or
        /// else "Armor", is replaced wherever it occurs, including inside longer words, so a base
        /// name with "Armor" in it is not replaced again.
        /// </summary>
        private static string GetName(List<string> Names)
        {
            // Armor example: ["Leather Armor", "Resistance Armor"] gives "Resistance Leather
            // Armor". With a single element, the first and last names are the same string.
            string n = Names[Names.Count - 1];
            n = n.Contains("Weapon") ? n.Replace("Weapon", Names[0]) : n.Replace("Armor", Names[0]);
            return n;
        }

        public static string GetName(XPathNodeIterator RulesElements)
        {
            List<string> Names = new List<string>();
            while (RulesElements.MoveNext())
            {
                // Names are collected in iterator order, so the first node supplies the base name
                // and the last supplies the template. A node without a name attribute makes Value
                // throw, and an empty iterator makes GetName fail on the empty list.
                Names.Add(RulesElements.Current.SelectSingleNode("@name").Value);
            }
            return GetName(Names);
        }

        public Loot clone()
        {
            // The clone gets its own lists holding the same strings; Equipped is not copied, so it
            // starts false.
            Loot l = new Loot();
            l.Type = Type;
            l.Names.AddRange(Names);
            l.Urls.AddRange(Urls);
            return l;
        }
    }
}
