/*
 * Supplies the NRAS codon 146 assay to the RAS_EXT analysis by overriding the base setup's
 * members. Nearly every value is read through the NRASCodon146AssaySetupParameters.Value instance,
 * so texts come from application settings. The dictionaries are rebuilt from defaults and
 * configuration sections on each access, so callers that look up repeatedly may keep the returned
 * dictionary. Results sort by frequency and no peak masks are given.
 */
using System.Drawing;
using System.Collections.Generic;

using Sellezo.MelvaRio.PlugIns.Analysis.Utils;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;

using Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.NRASCodon146.Properties;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.NRASCodon146
{
    /// <summary>
    /// Hold the different parameters (normalization and quality peaks, LOD, etc) that describe the specific assay.
    /// </summary>
    public class NRASCodon146AssaySetup : RAS_EXTAssaySetup
    {
        /// <summary>
        /// Consumers order this assay's results by frequency, not by pattern.
        /// </summary>
        public override ResultSortProperty ResultSortProperty
	    { get { return ResultSortProperty.FREQUENCY; } }

        public override Bitmap AssayPicture 
        { get { return Resources.NRAS146; } }

        /// <summary>
        /// The four identifying texts come from application-scoped settings and fall back to the
        /// defaults declared on the parameter class.
        /// </summary>
        public override string ProductName 
        { get { return NRASCodon146AssaySetupParameters.Value.ProductName; } }

        public override string CatalogNumber
        { get { return NRASCodon146AssaySetupParameters.Value.CatalogNumber; } }

        public override string Name
        { get { return NRASCodon146AssaySetupParameters.Value.Name; } }

        public override string Description
        { get { return NRASCodon146AssaySetupParameters.Value.Description; } }

        public override string WildType
        { get { return NRASCodon146AssaySetupParameters.Value.WildType; } }

        public override string StandardS2A
        { get { return NRASCodon146AssaySetupParameters.Value.StandardS2A; } }

        /// <summary>
        /// MutationSiteAnalysisResult.GetMutationLoD looks up this dictionary by mutation id; for
        /// example, 1462 gives a limit of 0.048 by default.
        /// </summary>
        public override Dictionary<string, LOD> LimitOfDetection
        { get { return NRASCodon146AssaySetupParameters.Value.LOD; } }

        public override string DispensationOrder
        { get { return NRASCodon146AssaySetupParameters.Value.DispensationOrder; } }

        /// <summary>
        /// Both peak-mask properties return null instead of a dictionary keyed by mutation.
        /// </summary>
        public override Dictionary<string, bool[]> NormalizationPeaks
        { get { return null; } }

        public override Dictionary<string, bool[]> QualityPeaks
        { get { return null; } }

        public override Dictionary<string, string> FullPatternSequencesToAnalyze
        { get { return NRASCodon146AssaySetupParameters.Value.FullPatternSequencesToAnalyze; } }

        public override Dictionary<string, string> FullPatternMutations
        { get { return NRASCodon146AssaySetupParameters.Value.FullPatternMutations; } }

        public override Dictionary<string, string> FullPatternWildTypes
        { get { return NRASCodon146AssaySetupParameters.Value.FullPatternWildTypes; } }

        public override Dictionary<string, string> MutationsAndSequencesToAnalyze
        { get { return NRASCodon146AssaySetupParameters.Value.MutationsAndSequencesToAnalyze; } }

        public override Dictionary<string, string> AminoAcidSubstitutions
	    { get { return NRASCodon146AssaySetupParameters.Value.AminoAcidSubstitutions; } }

        public override Dictionary<string, string> CodonChanges
	    { get { return NRASCodon146AssaySetupParameters.Value.CodonChanges; } }

        public override Dictionary<string, int> PolyIndexes
	    { get { return NRASCodon146AssaySetupParameters.Value.PolyIndexes; } }

        /// <summary>
        /// GetMutationFrequency maps a mutation id through this dictionary to the allele key of the
        /// frequency result; for example, 1463 maps to T.
        /// </summary>
        public override Dictionary<string, string> Mutations
        { get { return NRASCodon146AssaySetupParameters.Value.Mutations; } }
        
        public override Dictionary<string, string> WildTypes
        { get { return NRASCodon146AssaySetupParameters.Value.WildTypes; } }

        public override double[] FullPatternNonspecificSignalSubtraction
        { 
	        get 
            { 
                // The settings list is copied into a new array of the same length, so a caller
                // that changes the array leaves the stored setting as it was. The default gives
                // twelve zeros.
                List<double> list = NRASCodon146AssaySetupParameters.Value.FullPatternNonspecificSignalSubtraction;
                double[] array = new double[list.Count];
                list.CopyTo(array);
                return array;
            }
        }
    }
}
