/*
 * Represents an epic destiny with a name, a test of whether a character qualifies, and a utility
 * power. Every destiny constructed is kept in a static list.
 */
using System;
using System.Collections.Generic;


namespace DNDVirtualTable
{
    public class EpicDestiny
    {
        private string _name;
        private Func<Character, bool> _prerequisities;
        private Power _utility;
        public static string None = "";
        private static List<EpicDestiny> _epicDestinies = new List<EpicDestiny>();
        private static Func<Character, bool> DefaultCondition = null;

        public EpicDestiny(string name)
        {
            Name = name;
            // The default test rejects every character until a real prerequisite is assigned.
            Prerequisities = c => false;
            // Each construction appends, so two destinies with the same name both stay in the
            // list.
            _epicDestinies.Add(this);
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public override string ToString()
        {
            return Name;
        }

        public Func<Character, bool> Prerequisities
        {
            get { return _prerequisities; }
            set { _prerequisities = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public static List<EpicDestiny> EpicDestinies
        {
            get { return EpicDestiny._epicDestinies; }
        }

        public Power Utility
        {
            get { return _utility; }
            set { _utility = value; }
        }
   }
}
