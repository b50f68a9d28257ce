/*
 * Checks the static helpers that find the region holding a given site of a theoretical histogram,
 * report a region's single polymorphism, build complements and translate codons.
 */
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.PlugIns.Analysis.Utils;
using Xunit;

public class RAS_EXTUtilsTests
{
    [Fact]
    public void RegionIncludingSite_HoldsTheSiteAndItsPolymorphism()
    {
        TheoreticalHistogram histogram = new TheoreticalHistogram("CAKMAT", "CAGTACAT");
        // Sites are counted from 0 among the non-ACGT letters: site 1 lies in region "MA", and
        // with only two such letters site 2 gives null.
        SequenceRegion second = RAS_EXTUtils.GetRegionIncludingSite(1, histogram);
        Assert.Equal("MA", second.Sequence.ToString());
        Assert.Equal("M", RAS_EXTUtils.GetPolymorphismOfTheRegion((OutOfPhaseRegion)second).Representation);
        Assert.Null(RAS_EXTUtils.GetRegionIncludingSite(2, histogram));
    }

    [Fact]
    public void RegionOfTwoPolymorphisms_HasNoSingleOneAndTheFirstComesFirst()
    {
        // Both sites fall in one region, so no single polymorphism is reported, while
        // GetFirstPolyInRegion still returns the earlier one.
        OutOfPhaseRegion region = (OutOfPhaseRegion)RAS_EXTUtils.GetRegionIncludingSite(0, new TheoreticalHistogram("GAYRTC", "GACGATGTC"));
        Assert.Null(RAS_EXTUtils.GetPolymorphismOfTheRegion(region));
        Assert.Equal("Y", region.GetFirstPolyInRegion().Representation);
    }

    [Fact]
    public void Complements()
    {
        Assert.Equal("TTGCA", RAS_EXTUtils.MakeComplementary("AACGT"));
        Assert.Equal("ACGTT", RAS_EXTUtils.MakeRevComp("AACGT"));
    }

    [Theory]
    [InlineData("AAG", "K")]
    [InlineData("NNN", "")]
    public void CodonToAminoAcid(string codon, string aminoAcid)
    {
        // A codon without a translation gives an empty string, not null.
        Assert.Equal(aminoAcid, RAS_EXTUtils.ConvertCodonToAminoAcid(codon));
    }
}
