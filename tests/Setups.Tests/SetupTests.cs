/*
 * Checks each of the eight assay setups, created by reflection from a naming pattern, against its
 * own data. Its lookups must round-trip. Each sequence to analyse must give an out-of-phase region
 * at its site. Default parameters must match the full-pattern subtraction. Further tests probe the
 * lock guarding the lazily created parameters, require dispensation orders to differ within the
 * shorter one's length, and load one setup in an AppDomain whose config replaces a coded LOD.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Analysis.Utils;
using Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.KRASCodon117;
using Xunit;

public class SetupTests
{
    // The eight setups that RAS_EXTAllCodonReport lists.
    public static readonly string[] Names = { "KRASCodon61_59", "KRASCodon117", "KRASCodon146", "NRASCodon59", "NRASCodon117", "NRASCodon146", "NRASCodon61", "NRASCodon12_13" };
    public static IEnumerable<object[]> All => Names.Select(n => new object[] { n });

    /// <summary>
    /// Types are found by the pattern namespace.{name}.{name}AssaySetup. throwOnError makes a
    /// misnamed setup fail at once instead of yielding null.
    /// </summary>
    static RAS_EXTAssaySetup Create(string name) =>
        (RAS_EXTAssaySetup)Activator.CreateInstance(typeof(KRASCodon117AssaySetup).Assembly.GetType($"Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.{name}.{name}AssaySetup", true));

    [Theory, MemberData(nameof(All))]
    public void AnswersLookupsFromItsOwnDataAndShowsItsPicture(string name)
    {
        var s = Create(name);
        var s2a = s.MutationsAndSequencesToAnalyze; var poly = s.PolyIndexes; var mut = s.Mutations; var wt = s.WildTypes; var lod = s.LimitOfDetection;
        var full = s.FullPatternSequencesToAnalyze; var fullMut = s.FullPatternMutations; var fullWt = s.FullPatternWildTypes;
        // Every table must hold exactly the mutation IDs of the sequences to analyse, no more and
        // no fewer.
        foreach (var table in new System.Collections.IDictionary[] { poly, mut, wt, lod, full, fullMut, fullWt, s.CodonChanges, s.AminoAcidSubstitutions })
            Assert.Equal(s2a.Keys.OrderBy(k => k), table.Keys.Cast<string>().OrderBy(k => k));
        Assert.Equal(s2a[s.StandardS2A], s.GetStandardS2A());
        Assert.Equal(s2a.Values.Distinct(), s.GetAllS2a());
        foreach (var id in s2a.Keys)
        {
            Assert.Equal(lod[id].LodValue, s.GetLoD(s2a[id], poly[id], mut[id]).LodValue);
            Assert.Equal(wt[id], s.GetWildType(s2a[id], poly[id]));
            Assert.Equal(id, s.GetMutationId(s2a[id], poly[id], mut[id]));
            // A full-pattern LOD is that of the entry holding both the sequence and the mutation.
            foreach (var other in full.Keys)
            {
                // These are the IDs whose full pattern equals id's and whose full mutation equals
                // other's. Only a single match gives a LOD; zero or several matches must give
                // null.
                var entry = full.Keys.Where(k => full[k] == full[id] && fullMut[k] == fullMut[other]).ToList();
                Assert.Equal(entry.Count == 1 ? lod[entry[0]].LodValue : (decimal?)null, s.GetLoDForFullS2a(full[id], fullMut[other])?.LodValue);
            }
            Assert.Equal(fullWt[id], s.GetWildTypeForFullS2a(full[id]));
            Assert.Equal(id, s.GetMutationIdForFullS2a(full[id], fullMut[id]));
            // Two results naming the same ID yield that ID's full pattern once, followed by the
            // standard sequence.
            Assert.Equal(new[] { full[id], s.GetStandardS2A() }, s.GetFullS2as(new List<IRAS_EXTAnalysisResult> { new RAS_EXTAnalysisResult { MutationName = id }, new RAS_EXTAnalysisResult { MutationName = id } }));
            // Outside its sites the sequence to analyse is the setup's wild type, which holds the site's wild type at the site.
            int site = -1, sites = 0;
            // The post-increment compares before counting, so the poly[id]-th non-ACGT letter,
            // counted from 0, is the site. With poly 1 and such letters at 4 and 7, site is 7.
            for (int i = 0; i < s2a[id].Length; i++)
                if ("ACGT".IndexOf(s2a[id][i]) < 0) { if (sites++ == poly[id]) site = i; }
                else Assert.Equal(s.WildType[i], s2a[id][i]);
            Assert.Equal(wt[id], s.WildType[site].ToString());
        }
        using (var picture = s.AssayPicture) Assert.True(picture.Width > 0 && picture.Height > 0);
    }

    [Theory, MemberData(nameof(All))]
    public void EverySequenceToAnalyseGivesAnOutOfPhaseRegionAtEachSite(string name)
    {
        var s = Create(name);
        // Full-pattern entries are checked at site 0 with no alleles, so for them only the region
        // type is tested.
        var sites = s.MutationsAndSequencesToAnalyze.Select(m => (text: m.Value, poly: s.PolyIndexes[m.Key], alleles: new[] { s.WildTypes[m.Key], s.Mutations[m.Key] }))
            .Concat(s.FullPatternSequencesToAnalyze.Select(m => (text: m.Value, poly: 0, alleles: new string[0])));
        foreach (var (text, poly, alleles) in sites)
        {
            var sequence = new Sequence(text);
            Assert.Equal(text, sequence.ToString());
            var region = RAS_EXTUtils.GetRegionIncludingSite(poly, new TheoreticalHistogram(sequence, s.DispensationOrder));
            Assert.True(region is OutOfPhaseRegion, $"{text} site {poly}");
            // Both the site's wild type and its mutation must appear among the region's
            // alternative variable positions.
            Assert.Empty(alleles.Except(region.TheoreticalAlternatives.Select(a => a.VariablePositions)));
        }
    }

    [Theory, MemberData(nameof(All))]
    public void DefaultNonspecificSignalSubtractionIsReadLikeTheFullPatternOne(string name)
    {
        Type parameters = typeof(KRASCodon117AssaySetup).Assembly.GetType($"Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.{name}.{name}AssaySetupParameters", true);
        // Value is static, so it is read with a null target. Its NonspecificSignalSubtraction list
        // must equal the setup's full-pattern one.
        object value = parameters.GetProperty("Value").GetValue(null);
        Assert.Equal(Create(name).FullPatternNonspecificSignalSubtraction, (List<double>)parameters.GetProperty("NonspecificSignalSubtraction").GetValue(value));
    }

    [Fact]
    public void SettingsAreReleasedByAReaderThatFindsThemCreatedWhileItWaited()
    {
        Type parameters = typeof(KRASCodon117AssaySetup).Assembly.GetType("Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.NRASCodon117.NRASCodon117AssaySetupParameters", true);
        FieldInfo value = parameters.GetField("_value", BindingFlags.NonPublic | BindingFlags.Static);
        object sync = parameters.GetField("_syncObject", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        object created = parameters.GetProperty("Value").GetValue(null);
        Thread reader = new Thread(() => parameters.GetProperty("Value").GetValue(null));
        lock (sync)
        {
            // With the lock held and the cached value cleared, the reader must take the slow path
            // and block on the lock.
            value.SetValue(null, null);
            reader.Start();
            while (reader.ThreadState != ThreadState.WaitSleepJoin) Thread.Sleep(1);
            // The value is restored before the lock is released, so the reader finds it already
            // created once it gets in.
            value.SetValue(null, created);
        }
        reader.Join();
        // The reader thread has ended. If it had kept the lock, TryEnter would time out after 2
        // seconds.
        Assert.True(Monitor.TryEnter(sync, 2000));
        Monitor.Exit(sync);
    }

    [Fact]
    public void NoTwoDispensationOrdersAgreeOverTheShorterOnesLength()
    {
        var orders = Names.Select(n => Create(n).DispensationOrder).ToList();
        // Requiring StartsWith to fail both ways means no two orders agree over the shorter's full
        // length. Two equal orders fail as well.
        for (int i = 0; i < orders.Count; i++)
            for (int j = i + 1; j < orders.Count; j++)
                Assert.False(orders[i].StartsWith(orders[j]) || orders[j].StartsWith(orders[i]), $"{Names[i]} / {Names[j]}");
    }

    /// <summary>
    /// MarshalByRefObject makes calls from the default domain run inside the configured domain
    /// through a proxy. The out parameter comes back across it.
    /// </summary>
    public class LodReader : MarshalByRefObject
    {
        public decimal Read(out string description)
        {
            LOD lod = new KRASCodon117AssaySetup().LimitOfDetection["19940"];
            description = lod.Description;
            return lod.LodValue;
        }
    }

    [Fact]
    public void ConfigSectionReplacesTheCodedLod()
    {
        string description, config = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
        // Without a config section the coded LOD applies.
        Assert.Equal(0.04m, new LodReader().Read(out description));
        File.WriteAllText(config, @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <configSections>
    <sectionGroup name=""applicationSettings"">
      <sectionGroup name=""RAS_EXT"">
        <section name=""LODKRASCodon117"" type=""System.Configuration.DictionarySectionHandler"" />
      </sectionGroup>
    </sectionGroup>
  </configSections>
  <applicationSettings><RAS_EXT><LODKRASCodon117><add key=""19940"" value=""0.10"" /></LODKRASCodon117></RAS_EXT></applicationSettings>
</configuration>");
        // The application's config is read once per AppDomain: the configured case runs in a domain of its own.
        AppDomain domain = AppDomain.CreateDomain("configured", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
        try
        {
            // ApplicationBase is this test's folder, so the new domain can load this assembly and
            // create the reader there.
            var reader = (LodReader)domain.CreateInstanceAndUnwrap(typeof(LodReader).Assembly.FullName, typeof(LodReader).FullName);
            string configured;
            // The configured 0.10 replaces the value, while the description stays the coded one.
            Assert.Equal(0.10m, reader.Read(out configured));
            Assert.Equal(description, configured);
        }
        finally
        {
            // The domain is unloaded before its config file is deleted.
            AppDomain.Unload(domain);
            File.Delete(config);
        }
    }
}
