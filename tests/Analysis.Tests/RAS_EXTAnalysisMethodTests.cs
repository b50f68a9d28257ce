/*
 * Tests RAS_EXTAnalysisMethod end to end by building a synthetic trace from the KRAS codon 117
 * assay setup, mixing its wild type with a given share of the C allele of mutation 19940. They
 * check the first result's flag, frequencies, quality and warnings, and how results sort by
 * quality. They also cover an empty trace, a site sharing its region with another polymorphism,
 * in-data of the wrong type and a host version other than 2.0.8.
 */
using System;
using System.Collections.Generic;
using Sellezo.MelvaRio.Analysis.AnalysisMethods;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.Exceptions;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.KRASCodon117;
using Xunit;

public class RAS_EXTAnalysisMethodTests
{
    static readonly KRASCodon117AssaySetup Setup = new KRASCodon117AssaySetup();

    /// <summary>Runs the method as the host does on a trace of the wild type with a share of its C allele (mutation 19940).</summary>
    static List<IRAS_EXTAnalysisResult> Analyse(double shareOfC, double rluPerBase, Version version = null, KRASCodon117AssaySetup setup = null)
    {
        // The local Setup hides the static field, so the optional setup (for example
        // TwoSitesInOneRegion) replaces the default setup in every step below.
        KRASCodon117AssaySetup Setup = setup ?? RAS_EXTAnalysisMethodTests.Setup;
        // The site is the index of the code H in the sequence to analyze of mutation 19940; the C
        // allele is the wild type with the base at that index replaced by the mutation's text.
        int site = Setup.MutationsAndSequencesToAnalyze["19940"].IndexOf('H');
        string cAllele = Setup.WildType.Remove(site, 1).Insert(site, Setup.Mutations["19940"]);
        int[] timestamps, moments;
        double[] trace = SyntheticTrace.Build(Setup.DispensationOrder, Setup.WildType, cAllele, shareOfC, rluPerBase, out timestamps, out moments);
        RAS_EXTAnalysisMethodResult result = new RAS_EXTAnalysisMethodResult(Setup.Name);
        // With no version given, 2.0.8 is used; AnotherRequiredHostVersion_IsRefused shows that
        // 2.1.8 throws.
        new RAS_EXTAnalysisMethod(version ?? new Version(2, 0, 8)).Run(
            new RAS_EXTAnalysisMethodInData(trace, timestamps, moments, Setup.DispensationOrder, Setup), new RAS_EXTAnalysisMethodParameters(), result);
        return result.AnalysisResults;
    }

    [Fact]
    public void ThirtyPercentC_GivesMutation19940First()
    {
        IRAS_EXTAnalysisResult first = Analyse(0.30, 200)[0];
        MutationSiteAnalysisResult site = first.GetMutationSiteResult();
        Assert.Equal(MutationSiteResultFlag.Mutation, site.Result);
        Assert.Equal("19940", first.MutationName);
        // With a 0.30 share of C, the measured frequencies may be off by up to 3 points, so 27 to
        // 33 percent mutation and 67 to 73 percent wild type.
        Assert.InRange(site.GetMutationFrequency(), 27m, 33m);
        Assert.InRange(site.GetWildTypeFrequency(), 67m, 73m);
        Assert.Equal(Quality.ACCEPTABLE, site.Quality.Quality);
        Assert.Empty(site.Quality.Warnings);
    }

    [Fact]
    public void NoC_GivesWildTypeForEveryMutation()
    {
        Assert.All(Analyse(0, 200), r => Assert.Equal(MutationSiteResultFlag.WildType, r.GetMutationSiteResult().Result));
    }

    [Fact]
    public void FivePercentC_AboveTheLodButCloseToIt_GivesPotentialMutationWithWarning()
    {
        MutationSiteAnalysisResult site = Analyse(0.05, 200)[0].GetMutationSiteResult();
        Assert.Equal(MutationSiteResultFlag.PotentialMutation, site.Result);
        Assert.Equal(Quality.CHECK, site.Quality.Quality);
        Assert.Contains(site.Quality.Warnings, w => w.Message.Contains("close to the limit of quantification"));
    }

    [Fact]
    public void SingleBasePeaksUnderTenRlu_FailWithWarning()
    {
        // An RLU per base of 8 keeps single-base peaks under 10 RLU, which is expected to give
        // FAILED whatever the share of C.
        MutationSiteAnalysisResult site = Analyse(0.30, 8)[0].GetMutationSiteResult();
        Assert.Equal(Quality.FAILED, site.Quality.Quality);
        Assert.NotEmpty(site.Quality.Warnings);
    }

    [Fact]
    public void OrderedByQuality_TheWorseComesFirst()
    {
        List<IRAS_EXTAnalysisResult> results = new List<IRAS_EXTAnalysisResult> { Analyse(0.30, 200)[0], Analyse(0.30, 8)[0] };
        // The comparer must place the FAILED result ahead of the ACCEPTABLE one, so the worse
        // quality comes first.
        results.Sort(new RAS_EXTAnalysisResultCompareQuality());
        Assert.Equal(new[] { Quality.FAILED, Quality.ACCEPTABLE }, results.ConvertAll(r => r.GetMutationSiteResult().Quality.Quality).ToArray());
    }

    [Fact]
    public void NoTrace_GivesNoResults()
    {
        RAS_EXTAnalysisMethodResult result = new RAS_EXTAnalysisMethodResult(Setup.Name);
        new RAS_EXTAnalysisMethod(new Version(2, 0, 8)).Run(
            new RAS_EXTAnalysisMethodInData(new double[0], new int[0], new int[0], Setup.DispensationOrder, Setup), new RAS_EXTAnalysisMethodParameters(), result);
        Assert.Empty(result.AnalysisResults);
    }

    class TwoSitesInOneRegion : KRASCodon117AssaySetup
    {
        /// <summary>
        /// Here the sequence to analyze holds two codes, M and H, so the polymorphism at
        /// PolyIndexes 1 shares its region with the other one.
        /// </summary>
        public override Dictionary<string, string> MutationsAndSequencesToAnalyze => new Dictionary<string, string> { { "19940", "ATAMHTGTGA" } };
        public override Dictionary<string, int> PolyIndexes => new Dictionary<string, int> { { "19940", 1 } };
    }

    [Fact]
    public void SiteSharingItsRegionWithAnother_GivesNoSiteResult()
    {
        Assert.Null(Assert.Single(Analyse(0.30, 200, setup: new TwoSitesInOneRegion())).GetMutationSiteResult());
    }

    [Fact]
    public void InDataOfAnotherType_IsRefused()
    {
        // A plain AnalysisInData, not a RAS_EXTAnalysisMethodInData, must make Run throw
        // MelvaRioAnalysisException.
        Assert.Throws<MelvaRioAnalysisException>(() => new RAS_EXTAnalysisMethod(new Version(2, 0, 8)).Run(
            new AnalysisInData(new double[0], new int[0], new int[0], ""), new RAS_EXTAnalysisMethodParameters(), new RAS_EXTAnalysisMethodResult(Setup.Name)));
    }

    [Fact]
    public void AnotherRequiredHostVersion_IsRefused()
    {
        Assert.Throws<MelvaRioAnalysisException>(() => Analyse(0.30, 200, new Version(2, 1, 8)));
    }
}
