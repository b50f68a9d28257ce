/*
 * Static helpers for finding polymorphism sites in the sequence regions of a theoretical
 * histogram, and for simple DNA string work. GetRegionIncludingSite counts polymorphisms across
 * regions to find the region that holds a given site index. GetFirstPolyInRegion and
 * GetPolymorphismOfTheRegion each take a single Polymorphism out of one region's subsequences.
 * MakeComplementary and MakeRevComp map A/C/G/T to their complements. ConvertCodonToAminoAcid
 * looks up a three-letter codon in a lazily built table that all callers share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Sellezo.MelvaRio.Analysis.Structures;

namespace Sellezo.MelvaRio.PlugIns.Analysis.Utils
{
    public static class RAS_EXTUtils
    {
        /// <summary>
        /// Site indexes are zero-based and counted across all regions in order. After each region
        /// is scanned, currSiteIdx holds the index of the last site seen so far. Example: regions
        /// with 2, 0 and 3 polymorphisms leave currSiteIdx at 1, 1 and 4, so siteIdx 3 returns the
        /// third region. A siteIdx at or above the total site count returns null.
        /// </summary>
        public static SequenceRegion GetRegionIncludingSite(int siteIdx, TheoreticalHistogram theoreticalHistogram)
        {
            // Starts at -1 so the first Polymorphism found becomes site 0.
            int currSiteIdx = -1;

            foreach (SequenceRegion sr in theoreticalHistogram.Regions)
            {
                foreach (SubSequence sub in sr.Sequence.SubSequences)
                {
                    if (sub is Polymorphism)
                    {
                        currSiteIdx++;
                    }
                }

                // Checked only after the whole region has been counted, so the region returned is
                // the first one whose cumulative count reaches siteIdx.
                if (currSiteIdx >= siteIdx)
                {
                    return sr;
                }
            }

            // We didn't find our SNP
            return null;
        }

        /// <summary>
        /// Extension method. Returns the first Polymorphism in subsequence order, or null when the
        /// region has none.
        /// </summary>
        public static Polymorphism GetFirstPolyInRegion(this SequenceRegion region)
        {
            Polymorphism poly = null;
            foreach (SubSequence sub in region.Sequence.SubSequences)
            {
                if (sub is Polymorphism)
                {
                    poly = sub as Polymorphism;
                    break;
                }
            }

            return poly;
        }

        /// <summary>
        /// Returns the region's polymorphism only when the region holds exactly one. With zero
        /// sites or several sites it returns null, and the result does not show which of those two
        /// cases occurred.
        /// </summary>
        public static Polymorphism GetPolymorphismOfTheRegion(OutOfPhaseRegion variableRegion)
        {
            Polymorphism site = null;

            var siteCounter = 0;
            foreach (SubSequence sub in variableRegion.Sequence.SubSequences)
            {
                if (sub is Polymorphism)
                {
                    // Overwritten on each match, so with several sites this would hold the last
                    // one; the count check below discards that case.
                    site = (Polymorphism)sub;
                    siteCounter++;
                }
            }
            if (siteCounter != 1)
            {
                return null;
            }

            return site;
        }

        /// <summary>
        /// Maps each base to its complement and keeps the original order. Any character other than
        /// uppercase A, C, G or T, including lowercase letters and N, is dropped, so the result can
        /// be shorter than the input. Example: "ACgT" gives "TGA".
        /// </summary>
        public static string MakeComplementary(string sequence)
        {
            StringBuilder resSeq = new StringBuilder();

            foreach (char c in sequence)
            {
                switch (c)
                {
                    case 'A': resSeq.Append('T'); break;
                    case 'C': resSeq.Append('G'); break;
                    case 'G': resSeq.Append('C'); break;
                    case 'T': resSeq.Append('A'); break;
                }
            }

            return resSeq.ToString();
        }

        public static string MakeRevComp(string sequence)
        {
            StringBuilder resSeq = new StringBuilder();

            // Walks the string from the last character to the first, which yields the reverse
            // complement. Example: "AACG" gives "CGTT". Unknown characters are dropped, as in
            // MakeComplementary.
            for (int i = sequence.Length - 1; i >= 0; i--)
            {
                switch (sequence[i])
                {
                    case 'A': resSeq.Append('T'); break;
                    case 'C': resSeq.Append('G'); break;
                    case 'G': resSeq.Append('C'); break;
                    case 'T': resSeq.Append('A'); break;
                }
            }

            return resSeq.ToString();
        }

        /// <summary>
        /// Codon table that ConvertCodonToAminoAcid builds on its first call and keeps for the rest
        /// of the process.
        /// </summary>
        private static Dictionary<string, string> codonsToAminoAcids;

        public static string ConvertCodonToAminoAcid(string codon)
        {
            // The table is filled once; later calls reuse it as it is.
            if (codonsToAminoAcids == null)
            {
                codonsToAminoAcids = new Dictionary<string, string>();
                codonsToAminoAcids.Add("GCT", "A");
                codonsToAminoAcids.Add("GCC", "A");
                codonsToAminoAcids.Add("GCA", "A");
                codonsToAminoAcids.Add("GCG", "A");

                codonsToAminoAcids.Add("CGT", "R");
                codonsToAminoAcids.Add("CGC", "R");
                codonsToAminoAcids.Add("CGA", "R");
                codonsToAminoAcids.Add("CGG", "R");
                codonsToAminoAcids.Add("AGA", "R");
                codonsToAminoAcids.Add("AGG", "R");

                codonsToAminoAcids.Add("AAT", "N");
                codonsToAminoAcids.Add("AAC", "N");

                codonsToAminoAcids.Add("GAT", "D");
                codonsToAminoAcids.Add("GAC", "D");

                codonsToAminoAcids.Add("TGT", "C");
                codonsToAminoAcids.Add("TGC", "C");

                codonsToAminoAcids.Add("CAA", "Q");
                codonsToAminoAcids.Add("CAG", "Q");

                codonsToAminoAcids.Add("GAA", "E");
                codonsToAminoAcids.Add("GAG", "E");

                codonsToAminoAcids.Add("GGT", "G");
                codonsToAminoAcids.Add("GGC", "G");
                codonsToAminoAcids.Add("GGA", "G");
                codonsToAminoAcids.Add("GGG", "G");

                codonsToAminoAcids.Add("CAT", "H");
                codonsToAminoAcids.Add("CAC", "H");

                codonsToAminoAcids.Add("ATT", "I");
                codonsToAminoAcids.Add("ATC", "I");
                codonsToAminoAcids.Add("ATA", "I");
                // ATG maps to the marker "START" instead of a one-letter amino acid code.
                codonsToAminoAcids.Add("ATG", "START");

                codonsToAminoAcids.Add("TTA", "L");
                codonsToAminoAcids.Add("TTG", "L");
                codonsToAminoAcids.Add("CTT", "L");
                codonsToAminoAcids.Add("CTC", "L");
                codonsToAminoAcids.Add("CTA", "L");
                codonsToAminoAcids.Add("CTG", "L");

                codonsToAminoAcids.Add("AAA", "K");
                codonsToAminoAcids.Add("AAG", "K");

                codonsToAminoAcids.Add("TTT", "F");
                codonsToAminoAcids.Add("TTC", "F");

                codonsToAminoAcids.Add("CCT", "P");
                codonsToAminoAcids.Add("CCC", "P");
                codonsToAminoAcids.Add("CCA", "P");
                codonsToAminoAcids.Add("CCG", "P");

                codonsToAminoAcids.Add("TCT", "S");
                codonsToAminoAcids.Add("TCC", "S");
                codonsToAminoAcids.Add("TCA", "S");
                codonsToAminoAcids.Add("TCG", "S");
                codonsToAminoAcids.Add("AGT", "S");
                codonsToAminoAcids.Add("AGC", "S");

                codonsToAminoAcids.Add("ACT", "T");
                codonsToAminoAcids.Add("ACC", "T");
                codonsToAminoAcids.Add("ACA", "T");
                codonsToAminoAcids.Add("ACG", "T");

                codonsToAminoAcids.Add("TGG", "W");

                codonsToAminoAcids.Add("TAT", "Y");
                codonsToAminoAcids.Add("TAC", "Y");

                codonsToAminoAcids.Add("GTT", "V");
                codonsToAminoAcids.Add("GTC", "V");
                codonsToAminoAcids.Add("GTA", "V");
                codonsToAminoAcids.Add("GTG", "V");

                // All three stop codons map to the marker "STOP".
                codonsToAminoAcids.Add("TAA", "STOP");
                codonsToAminoAcids.Add("TGA", "STOP");
                codonsToAminoAcids.Add("TAG", "STOP");
            }

            // The lookup is exact and case-sensitive on uppercase DNA letters. Any codon not in
            // the table, such as lowercase text, text containing U, or a string that is not three
            // letters long, returns String.Empty instead of throwing.
            if (codonsToAminoAcids.ContainsKey(codon))
            {
                return codonsToAminoAcids[codon];
            }
            else
            {
                return String.Empty;
            }
        }

    }
}
