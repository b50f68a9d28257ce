using System;
using System.Collections.Generic;
using System.Linq;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.PlugIns.Analysis.Structures;
using Xunit;

public class RAS_EXTTheoreticalHistogramTests
{
    // One region as "kind:sequence:dispensations"; kind C = constant, P = positioned constant,
    // S = constant sum, V = variable sum.
    static string Describe(TheoreticalHistogram histogram)
    {
        return string.Join("|", histogram.Regions.Select(r =>
            (r.RegionType == RegionType.PositionedConstant ? "P" : r is ConstantSumRegion ? "S" : r is VariableSumRegion ? "V" : "C")
            + ":" + r.Sequence + ":" + r.DispensationOrder));
    }

    [Fact]
    public void Kras117SiteIsOneOutOfPhaseRegionWithAnAlternativePerAllele()
    {
        var histogram = new RAS_EXTTheoreticalHistogram("ATAAHTGTGA", "GATGACTCGTG");

        Assert.Equal("C:AT:GATG|S:AAHT:ACT|C:GTG:CGTG", Describe(histogram));
        Assert.Equal(new[] { 0, 4, 7 }, histogram.Regions.Select(r => r.GetStartPosition()));
        var alternatives = histogram.Regions[1].TheoreticalAlternatives;
        Assert.Equal(new[] { "A", "C", "T" }, alternatives.Select(a => a.VariablePositions));
        Assert.Equal(new[] { "3 0 1", "2 1 1", "2 0 2" },
            alternatives.Select(a => string.Join(" ", Enumerable.Range(0, a.Length).Select(i => a.GetIdealIntensity(i)))));
    }

    [Theory]
    // E and S (enzyme, substrate) are no nucleotides: the regions stay those of the plain order.
    [InlineData("ATAAHTGTGA", "ESGATGACTCGTG", null, "C:AT:GATG|S:AAHT:ACT|C:GTG:CGTG")]
    // A control dispensed where nothing is incorporated gets its own region, in dispensation order;
    // where it is incorporated it stays in its constant region.
    [InlineData("ATAAHTGTGA", "GATGACTCGTG", 'G', "P::G|C:AT:AT|P::G|S:AAHT:ACT|C:GTG:CGTG")]
    // An in/del read by one dispensation: out of phase and back at once.
    [InlineData("C(A)/(AA)GT", "CAGT", null, "C:C:C|V:(A)/(AA):A|C:GT:GT")]
    // Dispensations after the whole sequence is read.
    [InlineData("GAT", "GATCA", null, "C:GAT:GAT|C::CA")]
    public void RegionsCoverEveryDispensationInOrder(string sequence, string order, char? control, string expected)
    {
        var histogram = new RAS_EXTTheoreticalHistogram(sequence, order, control);

        Assert.Equal(expected, Describe(histogram));
        Assert.Equal(order.Replace("E", "").Replace("S", ""), histogram.GetDispensationOrder());
    }

    public class Rule : IConstraint<RAS_EXTTheoreticalHistogram>
    {
        readonly ConstraintResult m_result;
        public Rule(ConstraintResult result) { m_result = result; }
        public bool Validate(RAS_EXTTheoreticalHistogram item, ref ConstraintResult result)
        {
            if (m_result == null) return true;
            result = m_result;
            return false;
        }
    }

    static Rule Error(string message, int start) { return new Rule(new ConstraintError(message, new[] { new SequenceArea(start, 1) })); }
    static Rule Warning(string message, int start) { return new Rule(new ConstraintWarning(message, new[] { new SequenceArea(start, 1) })); }

    public static IEnumerable<object[]> ValidateCases()
    {
        string nl = Environment.NewLine;
        // Errors win over warnings; repeated messages are given once; areas are sorted.
        yield return new object[] { new[] { Warning("w", 0), Error("e1", 5), new Rule(null), Error("e1", 2), Error("e2", 1) }, "e1" + nl + "e2", new[] { 1, 2, 5 } };
        yield return new object[] { new[] { Warning("w1", 3), Warning("w2", 0), new Rule(null) }, "w1" + nl + "w2", new[] { 0, 3 } };
        yield return new object[] { new[] { new Rule(null) }, null, null };
    }

    [Theory]
    [MemberData(nameof(ValidateCases))]
    public void ValidateJoinsTheDistinctMessagesOfFailingConstraints(Rule[] rules, string message, int[] areaStarts)
    {
        var histogram = new RAS_EXTTheoreticalHistogram("ATAAHTGTGA", "GATGACTCGTG");

        ConstraintError error;
        Assert.Equal(message == null, histogram.Validate(out error, rules));
        Assert.Equal(message, error?.ErrorMessage);
        Assert.Equal(areaStarts, error?.Areas.Select(a => a.Start).ToArray());
        Assert.Equal(message == null, histogram.Validate(rules));
    }
}
