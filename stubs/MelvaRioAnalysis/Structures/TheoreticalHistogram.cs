// Stand-in for the host's analysis library (not the real host): theoretical histograms, their regions and alternatives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Sellezo.MelvaRio.Utils;

namespace Sellezo.MelvaRio.Analysis.Structures
{
    public enum RegionType { Constant, PositionedConstant, ConstantSum, VariableSum, OutOfPhaseCompressed, ReliableInDel }

    /// <summary>Measured or derived values, one per dispensation.</summary>
    [Serializable]
    public partial class Histogram
    {
        private readonly double[] m_values;
        public Histogram(int length) { m_values = new double[length]; }
        public Histogram(double[] values) { m_values = (double[])values.Clone(); }
        public int Length { get { return m_values.Length; } }
        public double this[int index] { get { return m_values[index]; } set { m_values[index] = value; } }
    }

    /// <summary>
    /// The peaks of one allele (combination) over a region's dispensations: the ideal peaks (bases) and the
    /// values (ideal at first; compensated, normalized or scaled by the steps), and the RLU of one base.
    /// </summary>
    [Serializable]
    public partial class TheoreticalAlternative : ICloneable
    {
        protected double[] m_ideal, m_values;
        protected double m_scaleFactor = 1.0;

        public TheoreticalAlternative(string variablePositions, double[] idealPeaks)
        {
            VariablePositions = variablePositions;
            m_ideal = (double[])idealPeaks.Clone();
            m_values = (double[])idealPeaks.Clone();
        }

        /// <summary>The allele text (the alleles' texts joined when the region holds several polymorphisms).</summary>
        public string VariablePositions { get; protected set; }
        public int Length { get { return m_values.Length; } }
        public double this[int index] { get { return m_values[index]; } set { m_values[index] = value; } }
        public double GetIdealIntensity(int index) { return m_ideal[index]; }
        public double GetScaleFactor() { return m_scaleFactor; }
        public void SetScaleFactor(double scaleFactor) { m_scaleFactor = scaleFactor; }

        public virtual object Clone()
        {
            TheoreticalAlternative clone = (TheoreticalAlternative)MemberwiseClone();
            clone.m_ideal = (double[])m_ideal.Clone();
            clone.m_values = (double[])m_values.Clone();
            return clone;
        }
    }

    /// <summary>Alternatives mixed by frequencies: every value is the frequency-weighted sum.</summary>
    [Serializable]
    public partial class TheoreticalCombination : TheoreticalAlternative
    {
        public TheoreticalCombination(TheoreticalAlternative[] alternatives, double[] frequencies)
            : base(string.Empty, new double[alternatives.Length > 0 ? alternatives[0].Length : 0])
        {
            string[] names = new string[alternatives.Length];
            double scale = 0;
            for (int k = 0; k < alternatives.Length; k++)
            {
                names[k] = alternatives[k].VariablePositions;
                double f = k < frequencies.Length ? frequencies[k] : 0;
                scale += f * alternatives[k].GetScaleFactor();
                for (int j = 0; j < m_values.Length; j++)
                {
                    m_ideal[j] += f * alternatives[k].GetIdealIntensity(j);
                    m_values[j] += f * alternatives[k][j];
                }
            }
            VariablePositions = string.Join("/", names);
            m_scaleFactor = scale != 0 || alternatives.Length == 0 ? scale : alternatives[0].GetScaleFactor();
        }
    }

    /// <summary>One dispensation of a region: its nucleotide, ideal peak (mean over the region's alternatives),
    /// compensated peak (ideal at first) and the RLU of one base there.</summary>
    [Serializable]
    public partial class SequenceDispensation
    {
        private readonly double m_ideal;
        private double m_compensated, m_scaleFactor = 1.0;

        public SequenceDispensation(char nucleotide, double idealIntensity)
        {
            Nucleotide = nucleotide;
            m_ideal = m_compensated = idealIntensity;
        }

        public char Nucleotide { get; private set; }
        public double GetIdealIntensity() { return m_ideal; }
        public double GetCompensatedIntensity() { return m_compensated; }
        public void SetCompensatedIntensity(double intensity) { m_compensated = intensity; }
        public double GetScaleFactor() { return m_scaleFactor; }
        public void SetScaleFactor(double scaleFactor) { m_scaleFactor = scaleFactor; }
    }

    /// <summary>
    /// A run of dispensations and the part of the sequence they read, with one alternative per allele
    /// (combination) of that part and one SequenceDispensation per dispensation.
    /// </summary>
    [Serializable]
    public abstract partial class SequenceRegion : IEnumerable<SequenceDispensation>
    {
        private SequenceDispensation[] m_dispensations;

        protected SequenceRegion(Sequence sequence, string dispensationOrder, RegionType regionType)
        {
            Sequence = sequence;
            DispensationOrder = dispensationOrder;
            RegionType = regionType;
            List<TheoreticalAlternative> alternatives = new List<TheoreticalAlternative>();
            foreach (KeyValuePair<string, string> combination in sequence.GetAlleleCombinations())
                alternatives.Add(new TheoreticalAlternative(combination.Key, ReadPeaks(combination.Value, dispensationOrder)));
            TheoreticalAlternatives = alternatives.ToArray();
            m_dispensations = new SequenceDispensation[dispensationOrder.Length];
            for (int j = 0; j < m_dispensations.Length; j++)
            {
                double sum = 0;
                foreach (TheoreticalAlternative alternative in alternatives) sum += alternative.GetIdealIntensity(j);
                m_dispensations[j] = new SequenceDispensation(dispensationOrder[j], alternatives.Count > 0 ? sum / alternatives.Count : 0);
            }
        }

        /// <summary>
        /// Constant and positioned-constant regions, and regions whose sequence part has one allele combination,
        /// are in phase; other regions are constant-sum when every alternative's peaks sum alike, else variable-sum.
        /// </summary>
        public static SequenceRegion CreateRegion(Sequence sequence, string dispensationOrder, RegionType regionType, bool dispensationFinished)
        {
            List<KeyValuePair<string, string>> combinations = sequence.GetAlleleCombinations();
            if (regionType == RegionType.Constant || regionType == RegionType.PositionedConstant || combinations.Count == 1)
                return new InPhaseRegion(sequence, dispensationOrder, regionType);
            HashSet<double> sums = new HashSet<double>();
            foreach (KeyValuePair<string, string> combination in combinations)
            {
                double sum = 0;
                foreach (double peak in ReadPeaks(combination.Value, dispensationOrder)) sum += peak;
                sums.Add(sum);
            }
            return sums.Count > 1 ? new VariableSumRegion(sequence, dispensationOrder, regionType) : new ConstantSumRegion(sequence, dispensationOrder, regionType);
        }

        /// <summary>Ideal peaks of a base text read along a dispensation order, whole homopolymers at a time.</summary>
        internal static double[] ReadPeaks(string text, string dispensationOrder)
        {
            double[] peaks = new double[dispensationOrder.Length];
            int at = 0;
            for (int j = 0; j < peaks.Length; j++)
                while (at < text.Length && text[at] == dispensationOrder[j]) { peaks[j]++; at++; }
            return peaks;
        }

        public Sequence Sequence { get; private set; }
        public string DispensationOrder { get; private set; }
        public RegionType RegionType { get; private set; }
        public TheoreticalAlternative[] TheoreticalAlternatives { get; set; }
        internal int StartPosition { get; set; }

        /// <summary>Index of the region's first dispensation in its histogram.</summary>
        public int GetStartPosition() { return StartPosition; }

        public int Length { get { return m_dispensations.Length; } }
        public SequenceDispensation this[int index] { get { return m_dispensations[index]; } }

        /// <summary>Sum of the ideal peaks of the region's dispensations.</summary>
        public double GetPeakSum()
        {
            double sum = 0;
            foreach (SequenceDispensation d in m_dispensations) sum += d.GetIdealIntensity();
            return sum;
        }

        /// <summary>Mean RLU of one base over the region's dispensations.</summary>
        public double GetAverageScaleFactor()
        {
            double sum = 0;
            foreach (SequenceDispensation d in m_dispensations) sum += d.GetScaleFactor();
            return m_dispensations.Length > 0 ? sum / m_dispensations.Length : 0;
        }

        public IEnumerator<SequenceDispensation> GetEnumerator() { return ((IEnumerable<SequenceDispensation>)m_dispensations).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    [Serializable]
    public partial class InPhaseRegion : SequenceRegion
    {
        public InPhaseRegion(Sequence sequence, string dispensationOrder, RegionType regionType) : base(sequence, dispensationOrder, regionType) { }
    }

    [Serializable]
    public abstract partial class OutOfPhaseRegion : SequenceRegion
    {
        protected OutOfPhaseRegion(Sequence sequence, string dispensationOrder, RegionType regionType) : base(sequence, dispensationOrder, regionType)
        {
            RegionResults = new List<IRegionResult>();
        }

        public List<IRegionResult> RegionResults { get; private set; }
    }

    [Serializable]
    public partial class VariableSumRegion : OutOfPhaseRegion
    {
        public VariableSumRegion(Sequence sequence, string dispensationOrder, RegionType regionType) : base(sequence, dispensationOrder, regionType) { }
    }

    [Serializable]
    public partial class ConstantSumRegion : VariableSumRegion
    {
        public ConstantSumRegion(Sequence sequence, string dispensationOrder, RegionType regionType) : base(sequence, dispensationOrder, regionType) { }
    }

    /// <summary>
    /// The ideal peaks of a sequence to analyze along a dispensation order (E and S dropped), split into
    /// in-phase and out-of-phase regions. Enumerates the SequenceDispensations of all regions in order.
    /// </summary>
    [Serializable]
    public partial class TheoreticalHistogram : ICloneable, IEnumerable<SequenceDispensation>
    {
        public TheoreticalHistogram() { Regions = new List<SequenceRegion>(); }

        public TheoreticalHistogram(string sequenceToAnalyze, string dispensationOrder) : this(new Sequence(sequenceToAnalyze), dispensationOrder) { }

        public TheoreticalHistogram(Sequence sequenceToAnalyze, string dispensationOrder) : this()
        {
            string nucleotides, all;
            AnalysisUtils.ConvertDispensationOrders(dispensationOrder, out nucleotides, out all);
            AlleleCombinations combinations = new AlleleCombinations(sequenceToAnalyze);
            SequencePosition start = sequenceToAnalyze.GetNextPosition(combinations.LastInPhasePosition);
            string dispensations = string.Empty;
            foreach (char nucleotide in nucleotides)
            {
                SequencePosition previous = combinations.LastInPhasePosition;
                bool wasInPhase = combinations.IsInPhase, rephased;
                combinations.Dispensate(nucleotide, out rephased);
                combinations.Compress();
                if (wasInPhase && combinations.IsInPhase && !rephased) { dispensations += nucleotide; continue; }
                if (wasInPhase && dispensations.Length > 0)
                {
                    AddRegion(SequenceRegion.CreateRegion(sequenceToAnalyze.SubSequence(start, previous), dispensations, RegionType.Constant, true));
                    start = sequenceToAnalyze.GetNextPosition(previous);
                    dispensations = string.Empty;
                }
                dispensations += nucleotide;
                if (combinations.IsInPhase)
                {
                    AddRegion(SequenceRegion.CreateRegion(sequenceToAnalyze.SubSequence(start, combinations.LastInPhasePosition), dispensations, combinations.LastOutOfPhaseRegionType, true));
                    start = sequenceToAnalyze.GetNextPosition(combinations.LastInPhasePosition);
                    dispensations = string.Empty;
                }
            }
            if (dispensations.Length > 0)
                AddRegion(combinations.IsInPhase
                    ? SequenceRegion.CreateRegion(sequenceToAnalyze.SubSequence(start, combinations.LastInPhasePosition), dispensations, RegionType.Constant, true)
                    : SequenceRegion.CreateRegion(sequenceToAnalyze.SubSequence(start), dispensations, RegionType.VariableSum, false));
        }

        public List<SequenceRegion> Regions { get; private set; }

        public void AddRegion(SequenceRegion region)
        {
            int start = 0;
            foreach (SequenceRegion r in Regions) start += r.Length;
            region.StartPosition = start;
            Regions.Add(region);
        }

        /// <summary>The nucleotide order of all regions.</summary>
        public string GetDispensationOrder()
        {
            StringBuilder order = new StringBuilder();
            foreach (SequenceRegion region in Regions) order.Append(region.DispensationOrder);
            return order.ToString();
        }

        public IEnumerator<SequenceDispensation> GetEnumerator()
        {
            foreach (SequenceRegion region in Regions)
                foreach (SequenceDispensation dispensation in region) yield return dispensation;
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>A shallow copy: the copy has its own region list, the regions are shared.</summary>
        public object Clone()
        {
            TheoreticalHistogram clone = (TheoreticalHistogram)MemberwiseClone();
            clone.Regions = new List<SequenceRegion>(Regions);
            return clone;
        }
    }
}
