/*
 * Describes the KRAS codon 117 assay to the RAS_EXT analysis base class. Almost every property
 * forwards to KRASCodon117AssaySetupParameters.Value, a settings object created once under a lock
 * and then shared. Scalar values come from application settings, with defaults set by attributes.
 * Dictionary values are rebuilt on each read from coded defaults merged with configuration
 * sections. The two mutation ids, 19940 and 28519, key every dictionary.
 */
using System;
using System.Collections.Generic;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Analysis.Utils;
using Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.KRASCodon117.Properties;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.KRASCodon117
{
    public class KRASCodon117AssaySetup : RAS_EXTAssaySetup
    {
        public override ResultSortProperty ResultSortProperty
        {
            get
            {
                return ResultSortProperty.FREQUENCY;
            }
        }

        public override System.Drawing.Bitmap AssayPicture
        {
            // The picture is loaded from the assembly's resources, not from settings.
            get { return Resources.KRAS117; }
        }

        public override string ProductName
        {
            // Each text value can be overridden in the application config; otherwise the
            // DefaultSettingValue shown on the parameters class applies, such as "KRASCodon117"
            // here.
            get { return KRASCodon117AssaySetupParameters.Value.ProductName; }
        }

        public override string CatalogNumber
        {
            get { return KRASCodon117AssaySetupParameters.Value.CatalogNumber; }
        }

        public override string Name
        {
            get { return KRASCodon117AssaySetupParameters.Value.Name; }
        }

        public override string Description
        {
            get { return KRASCodon117AssaySetupParameters.Value.Description; }
        }
        
        public override string WildType
        {
            get { return KRASCodon117AssaySetupParameters.Value.WildType; }
        }

        public override string StandardS2A
        {
            // The default, "19940", is one of the mutation ids, so it can be used to look up the
            // per-mutation dictionaries below.
            get { return KRASCodon117AssaySetupParameters.Value.StandardS2A; }
        }

        public override Dictionary<string, LOD> LimitOfDetection
        {
            // Default limits are 0.04 for 19940 and 0.071 for 28519, unless the LODKRASCodon117
            // section overrides them.
            get { return KRASCodon117AssaySetupParameters.Value.LOD; }
        }

        public override string DispensationOrder
        {
            get { return KRASCodon117AssaySetupParameters.Value.DispensationOrder; }
        }

        public override Dictionary<string, bool[]> NormalizationPeaks
        {
            // This assay supplies no normalization peak masks; the value is null rather than an
            // empty dictionary.
            get { return null; }
        }

           public override Dictionary<string, bool[]> QualityPeaks
        {
            get { return null; }
        }                

        public override Dictionary<string, string> FullPatternSequencesToAnalyze
        {
            get { return KRASCodon117AssaySetupParameters.Value.FullPatternSequencesToAnalyze; }
        }

        public override Dictionary<string, string> FullPatternMutations
        {
            get { return KRASCodon117AssaySetupParameters.Value.FullPatternMutations; }
        }

        public override Dictionary<string, string> FullPatternWildTypes
        {
            get { return KRASCodon117AssaySetupParameters.Value.FullPatternWildTypes; }
        }

        /// <summary>
        /// Each read builds a new dictionary and rereads the config section, so callers that use it
        /// often may want to keep their own copy.
        /// </summary>
        public override Dictionary<string, string> MutationsAndSequencesToAnalyze
        {
            get { return KRASCodon117AssaySetupParameters.Value.MutationsAndSequencesToAnalyze; }
        }

        public override Dictionary<string, string> AminoAcidSubstitutions
        {
            get { return KRASCodon117AssaySetupParameters.Value.AminoAcidSubstitutions; }
        }

        public override Dictionary<string, string> CodonChanges
        {
            get { return KRASCodon117AssaySetupParameters.Value.CodonChanges; }
        }

        public override Dictionary<string, int> PolyIndexes
        {
            get { return KRASCodon117AssaySetupParameters.Value.PolyIndexes; }
        }

        public override Dictionary<string, string> Mutations
        {
            get { return KRASCodon117AssaySetupParameters.Value.Mutations; }
        }

        public override Dictionary<string, string> WildTypes
        {
            get { return KRASCodon117AssaySetupParameters.Value.WildTypes; }
        }

        public override double[] FullPatternNonspecificSignalSubtraction
        {
            get {
                List<double> nonspecificSignalSubtraction = KRASCodon117AssaySetupParameters.Value.FullPatternNonspecificSignalSubtraction;
                // The settings list is copied into a new array, so changes a caller makes to the
                // result do not alter the cached setting. With defaults it holds eleven zeros, the
                // same count as the characters in the default dispensation order.
                double[] retVal = new double[nonspecificSignalSubtraction.Count];
                nonspecificSignalSubtraction.CopyTo(retVal);
                return retVal;
            }
        }
    }
}
