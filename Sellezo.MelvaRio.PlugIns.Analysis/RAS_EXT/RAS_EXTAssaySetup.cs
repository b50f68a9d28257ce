/*
 * Describes an assay: abstract properties supply tables that share one string key per mutation,
 * and the lookup methods join those tables on that key to answer questions about a sequence,
 * position or mutation. There are two families of tables: per-position ones (PolyIndexes,
 * Mutations, WildTypes, MutationsAndSequencesToAnalyze) and full-pattern ones (FullPattern*), both
 * tied to LimitOfDetection. Each single-answer lookup returns its value only when exactly one
 * match exists, and null for zero or several. GetFullS2as gathers the full-pattern sequences named
 * by a list of results and then appends the standard sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellezo.MelvaRio.PlugIns.Analysis.Utils;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT
{
    public abstract class RAS_EXTAssaySetup : IRAS_EXTAssaySetupProvider
    {
        public abstract ResultSortProperty ResultSortProperty { get; }
        public abstract System.Drawing.Bitmap AssayPicture { get; }
        public abstract string ProductName { get; }
        public abstract string CatalogNumber { get; }
        public abstract string Name { get; }
        public abstract string Description { get; }
        public abstract string WildType { get; }
        public abstract string StandardS2A { get; }
        public abstract Dictionary<string, LOD> LimitOfDetection { get; }
        public abstract string DispensationOrder { get; }
        public abstract Dictionary<string, bool[]> NormalizationPeaks { get; }
        public abstract Dictionary<string, bool[]> QualityPeaks { get; }

        public abstract Dictionary<string, string> FullPatternSequencesToAnalyze { get; }
        public abstract Dictionary<string, string> FullPatternMutations { get; }
        public abstract Dictionary<string, string> FullPatternWildTypes { get; }
        public abstract Dictionary<string, string> MutationsAndSequencesToAnalyze { get; }
        public abstract Dictionary<string, string> AminoAcidSubstitutions { get; }
        public abstract Dictionary<string, string> CodonChanges { get; }
        public abstract Dictionary<string, int> PolyIndexes { get; }
        public abstract Dictionary<string, string> Mutations { get; }
        public abstract Dictionary<string, string> WildTypes { get; }

        public bool UseFullS2a { get; set; }

        public abstract double[] FullPatternNonspecificSignalSubtraction { get; }

        //IRAS_EXTAssaySetupProvider
        public string GetStandardS2A()
        {
            // StandardS2A is used as a key into MutationsAndSequencesToAnalyze, so a table mapping
            // "K1" to "ACGT" with StandardS2A "K1" yields "ACGT". Because dictionary keys are
            // unique, the query gives zero or one value.
            var stdS2A = from s2a in this.MutationsAndSequencesToAnalyze
                         where s2a.Key == StandardS2A
                         select s2a.Value;

            // Count() and ElementAt each run the query again; no match returns null.
            if (stdS2A.Count() == 1)
            {
                return stdS2A.ElementAt(0);
            }

            return null;
        }

        //IRAS_EXTAssaySetupProvider
        public LOD GetLoD(string sequenceToAnalyze, int polyIdx, string mutation)
        {
            // The nested from clauses form a cross join of four tables, kept only where all four
            // keys are equal. So a key matches when its poly index, mutation and sequence all
            // equal the arguments. Each table is a dictionary, so each key gives at most one row,
            // and the work grows with the product of the four table sizes.
            var lod = from readLoD in this.LimitOfDetection
                      from idx in this.PolyIndexes
                      from mut in this.Mutations
                      from s2a in this.MutationsAndSequencesToAnalyze
                      where readLoD.Key == idx.Key &&
                            readLoD.Key == mut.Key &&
                            readLoD.Key == s2a.Key &&
                            idx.Value == polyIdx &&
                            mut.Value == mutation &&
                            s2a.Value == sequenceToAnalyze
                      select readLoD.Value;

            // If two keys both match, the result is null, not the first match.
            if (lod.Count() == 1)
            {
                return lod.ElementAt(0);
            }

            return null;
        }

        //IRAS_EXTAssaySetupProvider
        public string GetWildType(string sequenceToAnalyze, int polyIdx)
        {
            // Distinct lets several keys at the same sequence and index share one wild type, as
            // for different mutations at one position. The value is returned if they all agree and
            // null if they differ.
            var wttype = (from wt in this.WildTypes
                          from idx in this.PolyIndexes
                          from s2a in this.MutationsAndSequencesToAnalyze
                          where wt.Key == idx.Key &&
                                wt.Key == s2a.Key &&
                                idx.Value == polyIdx &&
                                s2a.Value == sequenceToAnalyze
                          select wt.Value).Distinct();

            if (wttype.Count() == 1)
            {
                return wttype.ElementAt(0);
            }

            return null;
        }

        //IRAS_EXTAssaySetupProvider
        public string GetMutationId(string sequenceToAnalyze, int polyIdx, string mutation)
        {
            // Uses the same join as GetLoD but selects the shared key, which serves as the
            // mutation id.
            var mutId = from mut in this.Mutations
                        from idx in this.PolyIndexes
                        from s2a in this.MutationsAndSequencesToAnalyze
                        where mut.Key == idx.Key &&
                              mut.Key == s2a.Key &&
                              idx.Value == polyIdx &&
                              mut.Value == mutation &&
                              s2a.Value == sequenceToAnalyze
                        select mut.Key;

            if (mutId.Count() == 1)
            {
                return mutId.ElementAt(0);
            }

            return null;
        }

        //IRAS_EXTAssaySetupProvider
        public List<string> GetAllS2a()
        {
            // Several mutations can share a sequence, so each sequence value is listed once.
            var s2as = this.MutationsAndSequencesToAnalyze.Select(x => x.Value).Distinct();

            List<string> allS2a = new List<string>();

            foreach (string seq2Analyze in s2as)
            {
                allS2a.Add(seq2Analyze);
            }

            return allS2a;
        }

        //IRAS_EXTAssaySetupProvider
        public bool IsStandardS2A(string mutation)
        {
            // Compared against StandardS2A, which GetStandardS2A treats as a key, so the argument
            // is a key, not a sequence.
            return this.StandardS2A == mutation;
        }

        //IRAS_EXTAssaySetupProvider
        public LOD GetLoDForFullS2a(string sequenceToAnalyze, string mutation)
        {
            // The full-pattern variant of GetLoD: it has no poly index and matches on the
            // full-pattern mutation and sequence tables only.
            var lod = from readLoD in this.LimitOfDetection
                      from fullMutation in this.FullPatternMutations
                      from fullSeqToAnalyze in this.FullPatternSequencesToAnalyze
                      where readLoD.Key == fullMutation.Key &&
                            readLoD.Key == fullSeqToAnalyze.Key &&
                            fullMutation.Value == mutation &&
                            fullSeqToAnalyze.Value == sequenceToAnalyze
                      select readLoD.Value;

            if (lod.Count() == 1)
            {
                return lod.ElementAt(0);
            }

            return null;
        }

        //IRAS_EXTAssaySetupProvider
        public string GetWildTypeForFullS2a(string sequenceToAnalyze)
        {
            // Unlike GetWildType there is no Distinct here, so two keys with the same sequence
            // give null even when their wild types are equal.
            var wttype = from fullWildType in this.FullPatternWildTypes
                         from fullSeqToAnalyze in this.FullPatternSequencesToAnalyze
                         where fullWildType.Key == fullSeqToAnalyze.Key &&
                               fullSeqToAnalyze.Value == sequenceToAnalyze
                         select fullWildType.Value;

            if (wttype.Count() == 1)
            {
                return wttype.ElementAt(0);
            }

            return null;
        }

        //IRAS_EXTAssaySetupProvider
        public string GetMutationIdForFullS2a(string sequenceToAnalyze, string mutation)
        {
            // Returns the full-pattern key whose mutation and sequence both equal the arguments,
            // or null when zero or several keys match.
            var mutId = from fullMutation in this.FullPatternMutations
                        from fullSeqToAnalyze in this.FullPatternSequencesToAnalyze
                        where fullMutation.Key == fullSeqToAnalyze.Key &&
                              fullMutation.Value == mutation &&
                              fullSeqToAnalyze.Value == sequenceToAnalyze
                        select fullMutation.Key;

            if (mutId.Count() == 1)
            {
                return mutId.ElementAt(0);
            }

            return null;
        }

        //IRAS_EXTAssaySetupProvider
        public List<string> GetFullS2as(List<IRAS_EXTAnalysisResult> results)
        {
            // A result is linked to a full-pattern entry when its MutationName equals that entry's
            // key. Results with no such key add nothing.
            var s2as = from s2a in this.FullPatternSequencesToAnalyze
                       from res in results
                       where res.MutationName == s2a.Key
                       select s2a.Value;

            List<string> allS2a = new List<string>();

            foreach (string seq2Analyze in s2as.Distinct())
            {
                allS2a.Add(seq2Analyze);
            }
            // The standard sequence is appended after the distinct full-pattern sequences. When
            // GetStandardS2A finds no match, the value added is null.
            allS2a.Add(GetStandardS2A());

            return allS2a;
        }
    }
}
