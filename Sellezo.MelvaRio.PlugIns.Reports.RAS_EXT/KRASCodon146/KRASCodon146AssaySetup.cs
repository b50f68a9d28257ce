/*
 * Supplies one assay's definition to the RAS_EXT analysis by overriding the base assay-setup
 * properties. Most properties forward to the shared KRASCodon146AssaySetupParameters.Value
 * instance, so their values come from the application configuration or from its built-in defaults.
 * The sort order, the picture and the two null peak maps are fixed here instead. Nothing is cached
 * in this class, so each read goes back to the settings object.
 */
using System.Drawing;
using System.Collections.Generic;

using Sellezo.MelvaRio.PlugIns.Analysis.Utils;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;

using Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.KRASCodon146.Properties;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.KRASCodon146
{
    /// <summary>
    /// Hold the different parameters (normalization and quality peaks, LOD, etc) that describe the specific assay.
    /// </summary>
    public class KRASCodon146AssaySetup : RAS_EXTAssaySetup
    {
        /// <summary>
        /// Fixed in code rather than configurable: results for this assay sort by frequency.
        /// </summary>
        public override ResultSortProperty ResultSortProperty
	    { get { return ResultSortProperty.FREQUENCY; } }

        public override Bitmap AssayPicture 
        { get { return Resources.KRAS146; } }

        public override string ProductName 
        { get { return KRASCodon146AssaySetupParameters.Value.ProductName; } }

        public override string CatalogNumber
        { get { return KRASCodon146AssaySetupParameters.Value.CatalogNumber; } }

        public override string Name
        { get { return KRASCodon146AssaySetupParameters.Value.Name; } }

        public override string Description
        { get { return KRASCodon146AssaySetupParameters.Value.Description; } }

        public override string WildType
        { get { return KRASCodon146AssaySetupParameters.Value.WildType; } }

        public override string StandardS2A
        { get { return KRASCodon146AssaySetupParameters.Value.StandardS2A; } }

        /// <summary>
        /// Each read goes through the settings object, which rebuilds its default dictionary and
        /// re-reads the configuration section every time, so separate accesses can return separate
        /// dictionaries.
        /// </summary>
        public override Dictionary<string, LOD> LimitOfDetection
        { get { return KRASCodon146AssaySetupParameters.Value.LOD; } }

        public override string DispensationOrder
        { get { return KRASCodon146AssaySetupParameters.Value.DispensationOrder; } }

        /// <summary>
        /// Both peak maps return null, so this assay defines no normalization or quality peak sets
        /// of its own.
        /// </summary>
        public override Dictionary<string, bool[]> NormalizationPeaks
        { get { return null; } }

        public override Dictionary<string, bool[]> QualityPeaks
        { get { return null; } }

        public override Dictionary<string, string> FullPatternSequencesToAnalyze
        { get { return KRASCodon146AssaySetupParameters.Value.FullPatternSequencesToAnalyze; } }

        public override Dictionary<string, string> FullPatternMutations
        { get { return KRASCodon146AssaySetupParameters.Value.FullPatternMutations; } }

        public override Dictionary<string, string> FullPatternWildTypes
        { get { return KRASCodon146AssaySetupParameters.Value.FullPatternWildTypes; } }

        public override Dictionary<string, string> MutationsAndSequencesToAnalyze
        { get { return KRASCodon146AssaySetupParameters.Value.MutationsAndSequencesToAnalyze; } }

        public override Dictionary<string, string> AminoAcidSubstitutions
	    { get { return KRASCodon146AssaySetupParameters.Value.AminoAcidSubstitutions; } }

        public override Dictionary<string, string> CodonChanges
	    { get { return KRASCodon146AssaySetupParameters.Value.CodonChanges; } }

        public override Dictionary<string, int> PolyIndexes
	    { get { return KRASCodon146AssaySetupParameters.Value.PolyIndexes; } }

        public override Dictionary<string, string> Mutations
        { get { return KRASCodon146AssaySetupParameters.Value.Mutations; } }
        
        public override Dictionary<string, string> WildTypes
        { get { return KRASCodon146AssaySetupParameters.Value.WildTypes; } }

        /// <summary>
        /// The configured list is copied into a new array on every read, so a caller that writes
        /// into the returned array leaves the stored setting list unchanged. With the default
        /// setting the array holds 12 zeros.
        /// </summary>
        public override double[] FullPatternNonspecificSignalSubtraction
        { 
	        get 
            { 
                // The array is sized from list.Count, so an empty list yields an empty array.
                List<double> list = KRASCodon146AssaySetupParameters.Value.FullPatternNonspecificSignalSubtraction;
                double[] array = new double[list.Count];
                list.CopyTo(array);
                return array;
            }
        }
    }
}
