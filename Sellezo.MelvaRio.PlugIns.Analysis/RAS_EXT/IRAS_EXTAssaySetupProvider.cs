/*
 * Defines what an analysis method needs to know about one RAS assay: identifying text, the
 * dispensation order, per-mutation peak masks with one flag per position, and per-mutation tables
 * of sequences, wild types, poly indexes, codon and amino acid changes and limits of detection.
 * Lookups come in two shapes: standard results are resolved by sequence to analyze plus poly index
 * plus mutation, while the ForFullS2a methods resolve by sequence to analyze and mutation alone.
 * UseFullS2a is the only writable member. A sort preference and an assay picture complete the
 * contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellezo.MelvaRio.Analysis.AnalysisMethods.AQAnalysis;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.PlugIns.Analysis.Utils;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT {
    /// <summary>
    /// Provides functionality to get all information needed to setup an AnalysisMethod for a RAS_EXT
    /// set using the RAS Assay.
    /// </summary>
    public interface IRAS_EXTAssaySetupProvider {
        /// <summary>
        /// Name, ProductName, CatalogNumber and Description are plain read-only texts that identify
        /// the assay; the contract puts no constraint on their format.
        /// </summary>
        string Name { get; }
        string ProductName { get; }
        string CatalogNumber { get; }
        string Description { get; }
        /// <summary>
        /// Wild type for each analysed sequence
        /// </summary>
        string WildType { get; }
        /// <summary>
        /// Property to get/set a flag specifying if all S2a's in FullS2a are going to be analysed or not
        /// </summary>
        bool UseFullS2a { get; set; }
        /// <summary>
        /// This is a fixed string property, whereas GetStandardS2A may, per its own contract,
        /// return a different level for some micro mutations. GetAllS2a and GetFullS2as both
        /// include the standard level alongside the full-pattern ones.
        /// </summary>
        string StandardS2A { get; }
        /// x = mutation name
        Dictionary<string, LOD> LimitOfDetection { get; }
        /// <summary>
        /// This is a single assay-wide string; each result also reports its own dispensation order
        /// through GetDispensationOrder.
        /// </summary>
        string DispensationOrder { get; }
        /// x = mutation name, bool[] = indicating if position has/should has peak
        Dictionary<string, bool[]> NormalizationPeaks { get; }
        /// x = mutation name, bool[] = indicating if position has/should has peak
        Dictionary<string, bool[]> QualityPeaks { get; }
        /// x = mutation name/sequence to analyze, y = Sequence to analyze
        Dictionary<string, string> FullPatternSequencesToAnalyze { get; }
        /// x = mutation name/sequence to analyze, y = mutation name
        Dictionary<string, string> FullPatternMutations { get; }
        /// x = mutation name/sequence to analyze, y = wild type
        Dictionary<string, string> FullPatternWildTypes { get; }
        /// x = mutation name, y = Sequence to analyze
        Dictionary<string, string> MutationsAndSequencesToAnalyze { get; }
        /// x = mutation name, y = amino acid substitution
        Dictionary<string, string> AminoAcidSubstitutions { get; }
        /// x = mutation name, y = codon change
        Dictionary<string, string> CodonChanges { get; }
        /// x = mutation name, y = PolyIdx.
        /// Return a dictionary with PolyIndexes for different mutations on a specific sequence to analyze
        Dictionary<string, int> PolyIndexes { get; }
        /// <summary>
        /// x = mutation name.
        /// Return a dictionary with Mutation for different mutations on a specific sequence to analyze
        /// </summary>
        Dictionary<string, string> Mutations { get; }
        /// <summary>
        /// x = mutation name.
        /// Return a dictionary with WildType for different mutations on a specific sequence to analyze
        /// </summary>
        Dictionary<string, string> WildTypes { get; }

        /// <summary>
        /// This is a plain numeric array, while StandardS2A, GetStandardS2A, GetAllS2a and
        /// GetFullS2as all deal in strings. The contract sets no length for this array and no
        /// mapping between its entries and those strings, so do not assume that parsing one yields
        /// the other.
        /// </summary>
        double[] FullPatternNonspecificSignalSubtraction { get; }

        /// <summary>
        /// Finds the stadic signal subtraction level normally the one in 
        /// FullPatternNonspecificSignalSubtraction. In some cases for exception in the standard 
        /// settings the method uses the one given by the result
        /// </summary>
        /// <returns>the normal FullPatternNonspecificSignalSubtraction level. For some micro
        /// mutations the trustworthy level may differ from the standard one</returns>
        string GetStandardS2A();

        /// <summary>
        /// Get the LoD for the specific result
        /// </summary>
        /// <param name="sequenceToAnalyze">the sequence to analyze for the result</param>
        /// <param name="polyIdx">the poly idx for the result</param>
        /// <param name="mutation">the mutation result</param>
        /// <returns>The corresponding LoD value</returns>
        LOD GetLoD(string sequenceToAnalyze, int polyIdx, string mutation);

        /// <summary>
        /// Get the wild type for the specific variation
        /// </summary>
        /// <param name="sequenceToAnalyze">the sequence to analyze for the result</param>
        /// <param name="polyIdx">the poly idx for the result</param>
        /// <returns>The wild type</returns>
        string GetWildType(string sequenceToAnalyze, int polyIdx);

        /// <summary>
        /// Get all S2A values for the assay
        /// </summary>
        /// <returns>A list that contains all S2A values.
        /// Returns the same as FullS2as but includes the StandardS2A</returns>
        List<String> GetAllS2a();

        /// <summary>
        /// Get the mutation id for the specific mutation
        /// </summary>
        /// <param name="sequenceToAnalyze">the sequence to analyze for the result</param>
        /// <param name="polyIdx">the poly idx for the result</param>
        /// <param name="mutation">the mutation result</param>
        /// <returns>The mutation id</returns>
        string GetMutationId(string sequenceToAnalyze, int polyIdx, string mutation);

        /// <summary>
        /// Get the LoD for the specific analysis
        /// </summary>
        /// <param name="sequenceToAnalyze">the sequence to analyze</param>
        /// <param name="mutation">the mutation</param>
        /// <returns>The corresponding LoD value</returns>	
        LOD GetLoDForFullS2a(string sequenceToAnalyze, string mutation);

        /// <summary>
        /// Get the wild type for the specific analysis
        /// </summary>
        /// <param name="sequenceToAnalyze">the sequence to analyze</param>
        /// <returns>The wild type</returns>
        string GetWildTypeForFullS2a(string sequenceToAnalyze);

        /// <summary>
        /// Get the mutation name for the specific assay
        /// </summary>
        /// <param name="sequenceToAnalyze">the sequence to analyze for the result</param>
        /// <param name="mutation">the mutation result</param>
        /// <returns>The mutation id</returns>
        string GetMutationIdForFullS2a(string sequenceToAnalyze, string mutation);

        /// <summary>
        /// Get a list with all fullS2as used in the analysis. Add standardS2a to this list.
        /// </summary>
        /// <param name="results">the results</param>
        List<String> GetFullS2as(List<IRAS_EXTAnalysisResult> results);

        /// <summary>
        /// Tells consumers whether results are ordered by pattern or by frequency, which are the
        /// only two values ResultSortProperty defines.
        /// </summary>
        ResultSortProperty ResultSortProperty { get; }

        /// <summary>
        /// The picture is exposed as a System.Drawing bitmap, which ties every implementer of this
        /// contract to that library.
        /// </summary>
        System.Drawing.Bitmap AssayPicture { get; }
    }
}
