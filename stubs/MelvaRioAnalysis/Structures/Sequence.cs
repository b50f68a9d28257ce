// Stand-in for the host's analysis library (not the real host): the sequence to analyze and its parts.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using Sellezo.MelvaRio.Exceptions;

namespace Sellezo.MelvaRio.Analysis.Structures
{
    public enum RepresentationMode { Alleles }

    /// <summary>
    /// A place in a sequence: index of the sub-sequence and index of the base in it (a polymorphism is one
    /// place, index 0). Places compare in sequence order; a null place compares false.
    /// </summary>
    [Serializable]
    public partial class SequencePosition : ICloneable
    {
        public SequencePosition(int subSequenceIndex, int index) { SubSequenceIndex = subSequenceIndex; Index = index; }
        public int SubSequenceIndex { get; private set; }
        public int Index { get; private set; }

        public object Clone() { return new SequencePosition(SubSequenceIndex, Index); }

        private static int Compare(SequencePosition a, SequencePosition b)
        {
            int c = a.SubSequenceIndex.CompareTo(b.SubSequenceIndex);
            return c != 0 ? c : a.Index.CompareTo(b.Index);
        }
        public static bool operator <=(SequencePosition a, SequencePosition b) { return !ReferenceEquals(a, null) && !ReferenceEquals(b, null) && Compare(a, b) <= 0; }
        public static bool operator >=(SequencePosition a, SequencePosition b) { return !ReferenceEquals(a, null) && !ReferenceEquals(b, null) && Compare(a, b) >= 0; }
    }

    /// <summary>A part of a sequence: its text and its alleles.</summary>
    [Serializable]
    public abstract partial class SubSequence : ICloneable
    {
        protected SubSequence(string representation, IEnumerable<string> alleles)
        {
            Representation = representation;
            Alleles = new StringCollection();
            foreach (string allele in alleles) Alleles.Add(allele);
        }
        public string Representation { get; private set; }
        public StringCollection Alleles { get; private set; }

        /// <summary>Number of places: a base each for conserved parts, one for a polymorphism.</summary>
        internal abstract int PlaceCount { get; }

        public virtual object Clone()
        {
            SubSequence clone = (SubSequence)MemberwiseClone();
            clone.Alleles = new StringCollection();
            foreach (string allele in Alleles) clone.Alleles.Add(allele);
            return clone;
        }
    }

    [Serializable]
    public partial class ConservedSequence : SubSequence
    {
        public ConservedSequence(string bases) : base(bases, new[] { bases }) { }
        internal override int PlaceCount { get { return Representation.Length; } }
    }

    /// <summary>A variable position; carries the result of its analysis.</summary>
    [Serializable]
    public abstract partial class Polymorphism : SubSequence
    {
        protected Polymorphism(string representation, IEnumerable<string> alleles) : base(representation, alleles) { }
        public PolymorphismAnalysisResult AnalysisResult { get; set; }
        internal override int PlaceCount { get { return 1; } }
    }

    /// <summary>One IUPAC code: its alleles are the bases it stands for, in A C G T order.</summary>
    [Serializable]
    public partial class SNP : Polymorphism
    {
        internal const string Codes = "RYSWKMBDHVN";
        internal static readonly string[] Bases = { "AG", "CT", "CG", "AT", "GT", "AC", "CGT", "AGT", "ACT", "ACG", "ACGT" };

        public SNP(char code) : base(code.ToString(), Split(Bases[Codes.IndexOf(code)])) { }

        static IEnumerable<string> Split(string bases) { foreach (char c in bases) yield return c.ToString(); }
    }

    /// <summary>(X)/(Y) with alleles of equal length.</summary>
    [Serializable]
    public partial class Haplotype : Polymorphism
    {
        public Haplotype(string representation, IEnumerable<string> alleles) : base(representation, alleles) { }
    }

    /// <summary>(X)/(Y) with alleles of different length.</summary>
    [Serializable]
    public partial class InDel : Polymorphism
    {
        public InDel(string representation, IEnumerable<string> alleles) : base(representation, alleles) { }
    }

    [Serializable]
    public partial class SubSequenceCollection : List<SubSequence>
    {
    }

    /// <summary>
    /// A sequence to analyze: A C G T are conserved, an IUPAC code is a SNP, (X)/(Y) a haplotype or in/del.
    /// ToString gives the parsed text back.
    /// </summary>
    [Serializable]
    public partial class Sequence : ICloneable
    {
        private Sequence() { SubSequences = new SubSequenceCollection(); }

        public Sequence(string text) : this()
        {
            string s = (text ?? "").Trim();
            StringBuilder conserved = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if ("ACGT".IndexOf(c) >= 0) { conserved.Append(c); continue; }
                Flush(conserved);
                if (SNP.Codes.IndexOf(c) >= 0) { SubSequences.Add(new SNP(c)); continue; }
                if (c != '(') throw new SequenceConstraintException("Unexpected '" + c + "' in the sequence to analyze " + s);
                int start = i;
                List<string> alleles = new List<string>();
                while (true)
                {
                    int close = s.IndexOf(')', i);
                    if (close < 0) throw new SequenceConstraintException("Unclosed '(' in the sequence to analyze " + s);
                    string allele = s.Substring(i + 1, close - i - 1);
                    foreach (char b in allele)
                        if ("ACGT".IndexOf(b) < 0) throw new SequenceConstraintException("Unexpected '" + b + "' in an allele of " + s);
                    alleles.Add(allele);
                    i = close;
                    if (i + 2 < s.Length && s[i + 1] == '/' && s[i + 2] == '(') i += 2; else break;
                }
                if (alleles.Count < 2) throw new SequenceConstraintException("A polymorphism needs two alleles in " + s);
                string representation = s.Substring(start, i - start + 1);
                bool sameLength = alleles.TrueForAll(a => a.Length == alleles[0].Length);
                SubSequences.Add(sameLength ? (SubSequence)new Haplotype(representation, alleles) : new InDel(representation, alleles));
            }
            Flush(conserved);
        }

        void Flush(StringBuilder conserved)
        {
            if (conserved.Length > 0) SubSequences.Add(new ConservedSequence(conserved.ToString()));
            conserved.Length = 0;
        }

        public SubSequenceCollection SubSequences { get; private set; }

        /// <summary>Number of sub-sequences.</summary>
        public int Count { get { return SubSequences.Count; } }

        /// <summary>Sets how the sequence is looked at; changes nothing here: places count a polymorphism as one in any mode.</summary>
        public void SetRepresentationMode(RepresentationMode mode) { }

        /// <summary>The place after <paramref name="position"/>, null after the last.</summary>
        public SequencePosition GetNextPosition(SequencePosition position)
        {
            if (position == null) return null;
            int sub = position.SubSequenceIndex;
            if (sub >= 0 && sub < Count && position.Index + 1 < SubSequences[sub].PlaceCount)
                return new SequencePosition(sub, position.Index + 1);
            for (int i = Math.Max(sub + 1, 0); i < Count; i++)
                if (SubSequences[i].PlaceCount > 0) return new SequencePosition(i, 0);
            return null;
        }

        /// <summary>The last place, null when the sequence has none.</summary>
        public SequencePosition GetLastPosition()
        {
            for (int i = Count - 1; i >= 0; i--)
                if (SubSequences[i].PlaceCount > 0) return new SequencePosition(i, SubSequences[i].PlaceCount - 1);
            return null;
        }

        /// <summary>The part from <paramref name="start"/> to <paramref name="end"/>, both included (empty when end is before start).</summary>
        public Sequence SubSequence(SequencePosition start, SequencePosition end)
        {
            Sequence part = new Sequence();
            if (start == null || end == null) return part;
            for (int i = Math.Max(start.SubSequenceIndex, 0); i <= end.SubSequenceIndex && i < Count; i++)
            {
                SubSequence sub = SubSequences[i];
                int from = i == start.SubSequenceIndex ? start.Index : 0;
                int to = i == end.SubSequenceIndex ? end.Index : sub.PlaceCount - 1;
                from = Math.Max(from, 0);
                to = Math.Min(to, sub.PlaceCount - 1);
                if (from > to) continue;
                part.SubSequences.Add(sub is Polymorphism ? sub : new ConservedSequence(sub.Representation.Substring(from, to - from + 1)));
            }
            return part;
        }

        /// <summary>The part from <paramref name="start"/> to the end.</summary>
        public Sequence SubSequence(SequencePosition start)
        {
            return SubSequence(start, GetLastPosition());
        }

        /// <summary>Every combination of alleles: key = the chosen alleles' texts, value = the whole sequence text.</summary>
        internal List<KeyValuePair<string, string>> GetAlleleCombinations()
        {
            List<KeyValuePair<string, string>> combinations = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("", "") };
            foreach (SubSequence sub in SubSequences)
            {
                List<KeyValuePair<string, string>> next = new List<KeyValuePair<string, string>>();
                foreach (KeyValuePair<string, string> c in combinations)
                    foreach (string allele in sub.Alleles)
                        next.Add(new KeyValuePair<string, string>(sub is Polymorphism ? c.Key + allele : c.Key, c.Value + allele));
                combinations = next;
            }
            return combinations;
        }

        public object Clone()
        {
            Sequence clone = (Sequence)MemberwiseClone();
            clone.SubSequences = new SubSequenceCollection();
            foreach (SubSequence sub in SubSequences) clone.SubSequences.Add((SubSequence)sub.Clone());
            return clone;
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            foreach (SubSequence sub in SubSequences) text.Append(sub.Representation);
            return text.ToString();
        }
    }
}
