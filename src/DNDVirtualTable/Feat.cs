using System;
using System.Collections.Generic;

namespace DNDVirtualTable
{
    /// <summary>
    /// Represents a feat a character can take that affects their sheet.
    /// </summary>
    public class Feat
    {
        /// <summary>
        /// Every Feat ever constructed, kept sorted by name.
        /// </summary>
        static List<Feat> _feats;

        private string _name;
        private Func<Character, bool> _prerequisites;
        private Action<Character> _benefitFunction;
        private Action<Character> _undoBenefit;
        private string _benefit;

        static Feat()
        {
            _feats = new List<Feat>();
        }

        /// <summary>
        /// Each new feat registers itself in the shared list. Constructing the same name twice
        /// gives two entries.
        /// </summary>
        public Feat(string name)
        {
            Name = name;

            // These no-op defaults let callers invoke the delegates without null checks. The
            // prerequisite check passes for everyone until it is replaced.
            Prerequisites = c => true;
            BenefitFunction = c => { };
            UndoBenefit = c => { };
            _feats.Add(this);
            // The whole list is re-sorted on every construction, so it stays ordered by Name. The
            // comparison uses string.CompareTo, which is culture-sensitive. A null name among the
            // feats can make the sort throw.
            Feats.Sort((f1, f2) => f1.Name.CompareTo(f2.Name));
        }

        /// <summary>
        /// The name of the feat. For matching with a character's feat list.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// A boolean function for feat prerequisites (Level 5 or higher, for example).
        /// </summary>
        public Func<Character, bool> Prerequisites
        {
            get { return _prerequisites; }
            set { _prerequisites = value; }
        }

        /// <summary>
        /// The action to perform to enact the feat's effects on a character's sheet.
        /// </summary>
        public Action<Character> BenefitFunction
        {
            get { return _benefitFunction; }
            set { _benefitFunction = value; }
        }

        /// <summary>
        /// The action (if any) to perform to remove a feat from a character's sheet.
        /// </summary>
        public Action<Character> UndoBenefit
        {
            get { return _undoBenefit; }
            set { _undoBenefit = value; }
        }

        /// <summary>
        /// A short, human-readable statement of the feat's benefit.
        /// </summary>
        public string Benefit
        {
            get { return _benefit; }
            set { _benefit = value; }
        }

        public static List<Feat> Feats
        {
            get { return _feats; }
        }

        /// <summary>
        /// Benefit may be null here, which prints as an empty string after the colon.
        /// </summary>
        public override string ToString()
        {
            return Name + ": " + Benefit;
        }
    }
}
