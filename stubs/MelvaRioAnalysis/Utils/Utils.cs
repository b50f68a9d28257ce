// Stand-in for the host's analysis library (not the real host): small helpers of Sellezo.MelvaRio.Utils.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Sellezo.MelvaRio.Analysis.Structures;

namespace Sellezo.MelvaRio.Utils
{
    /// <summary>A mutable pair (a class, so that list items can be changed in place).</summary>
    [Serializable]
    public partial class ValuePair<T1, T2>
    {
        public ValuePair(T1 value1, T2 value2) { Value1 = value1; Value2 = value2; }
        public T1 Value1 { get; set; }
        public T2 Value2 { get; set; }
    }

    /// <summary>Arrays written as text: items split by ',', ';' or white space, optionally in brackets.</summary>
    public static partial class ArrayAsString
    {
        public static bool[] ToBooleans(string text)
        {
            string[] items = (text ?? "").Trim().Trim('{', '}', '[', ']', '(', ')').Split(new[] { ',', ';', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            bool[] values = new bool[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                values[i] = item == "1" || (item != "0" && bool.Parse(item));
            }
            return values;
        }
    }

    public static partial class AnalysisUtils
    {
        /// <summary>
        /// Splits a dispensation order: <paramref name="nucleotideOrder"/> keeps the nucleotides A, C, G, T only
        /// (E and S, enzyme and substrate, dropped); <paramref name="fullOrder"/> keeps every dispensed letter
        /// (one per dispensation moment). Both upper case, white space dropped.
        /// </summary>
        public static void ConvertDispensationOrders(string order, out string nucleotideOrder, out string fullOrder)
        {
            StringBuilder nucleotides = new StringBuilder(), all = new StringBuilder();
            foreach (char c in (order ?? "").ToUpperInvariant())
            {
                if (char.IsWhiteSpace(c)) continue;
                all.Append(c);
                if ("ACGT".IndexOf(c) >= 0) nucleotides.Append(c);
            }
            nucleotideOrder = nucleotides.ToString();
            fullOrder = all.ToString();
        }
    }

}

namespace Sellezo.MelvaRio.Analysis.AnalysisMethods.AnalysisMethodService
{
    using Sellezo.MelvaRio.Utils;

    public static partial class BaseAnalysis
    {
        /// <summary>
        /// Per letter of <paramref name="dispensationOrder"/>: the highest (Value1) and lowest (Value2) ideal peak
        /// over every allele combination of <paramref name="sequence"/>; letters that are no nucleotide get (0, 0).
        /// </summary>
        public static List<ValuePair<float, float>> GetTheoreticalPeakHeights(string sequence, string dispensationOrder)
        {
            string nucleotides, all;
            AnalysisUtils.ConvertDispensationOrders(dispensationOrder, out nucleotides, out all);
            List<double[]> peaks = new List<double[]>();
            foreach (KeyValuePair<string, string> combination in new Sequence(sequence).GetAlleleCombinations())
                peaks.Add(SequenceRegion.ReadPeaks(combination.Value, nucleotides));
            List<ValuePair<float, float>> heights = new List<ValuePair<float, float>>();
            int n = 0;
            foreach (char c in all)
            {
                if ("ACGT".IndexOf(c) < 0) { heights.Add(new ValuePair<float, float>(0, 0)); continue; }
                float max = float.MinValue, min = float.MaxValue;
                foreach (double[] p in peaks) { max = Math.Max(max, (float)p[n]); min = Math.Min(min, (float)p[n]); }
                heights.Add(new ValuePair<float, float>(max, min));
                n++;
            }
            return heights;
        }
    }
}
