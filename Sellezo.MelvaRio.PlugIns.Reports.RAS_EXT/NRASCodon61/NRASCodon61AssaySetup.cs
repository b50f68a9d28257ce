/*
 * Configures an assay for the RAS_EXT report code by overriding the settings of RAS_EXTAssaySetup.
 * Results are sorted by frequency, and the assay picture comes from this plug-in's own resources.
 * Almost every other setting is read, on each get, from NRASCodon61AssaySetupParameters.Value.
 * Normalization and quality peaks are not given. The non-specific signal subtraction is the one
 * setting reshaped, turned from a list into an array.
 */
using System;
using System.Collections.Generic;
using Sellezo.MelvaRio.PlugIns.Analysis.Utils;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.NRASCodon61.Properties;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.NRASCodon61
{
    public class NRASCodon61AssaySetup : RAS_EXTAssaySetup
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
            get
            {
                return Resources.NRAS61;
            }
        }

        public override string ProductName
        {
            get
            {
                // This getter and the string and dictionary getters after it hold no state of
                // their own; each access goes back to NRASCodon61AssaySetupParameters.Value and
                // returns what it holds at that moment.
                return NRASCodon61AssaySetupParameters.Value.ProductName;
            }
        }

        public override string CatalogNumber
        {
            get
            {
                return NRASCodon61AssaySetupParameters.Value.CatalogNumber;
            }
        }

        public override string Name
        {
            get
            {
                return NRASCodon61AssaySetupParameters.Value.Name;
            }
        }

        public override string Description
        {
            get
            {
                return NRASCodon61AssaySetupParameters.Value.Description;
            }
        }

        public override string WildType
        {
            get
            {
                return NRASCodon61AssaySetupParameters.Value.WildType;
            }
        }

        public override string StandardS2A
        {
            get
            {
                return NRASCodon61AssaySetupParameters.Value.StandardS2A;
            }
        }

        public override Dictionary<string, LOD> LimitOfDetection
        {
            get
            {
                // The base class names this table LimitOfDetection, but the parameters keep it as
                // LOD; the dictionary is handed on under the new name.
                return NRASCodon61AssaySetupParameters.Value.LOD;
            }
        }

        public override string DispensationOrder
        {
            get
            {
                return NRASCodon61AssaySetupParameters.Value.DispensationOrder;
            }
        }

        public override Dictionary<string, bool[]> NormalizationPeaks
        {
            // No normalization peaks are set for this assay, so the getter gives null rather than
            // an empty dictionary; any code that reads it must test for null before looking up a
            // key.
            get { return null; }
        }

        public override Dictionary<string, bool[]> QualityPeaks
        {
            // As with the normalization peaks, null stands for no quality peaks, not an empty
            // table.
            get { return null; }
        }

        public override Dictionary<string, string> FullPatternSequencesToAnalyze
        {
            get
            {
                return NRASCodon61AssaySetupParameters.Value.FullPatternSequencesToAnalyze;
            }
        }

        public override Dictionary<string, string> FullPatternMutations
        {
            get
            {
                return NRASCodon61AssaySetupParameters.Value.FullPatternMutations;
            }
        }

        public override Dictionary<string, string> FullPatternWildTypes
        {
            get
            {
                return NRASCodon61AssaySetupParameters.Value.FullPatternWildTypes;
            }
        }

        public override Dictionary<string, string> MutationsAndSequencesToAnalyze
        {
            get
            {
                return NRASCodon61AssaySetupParameters.Value.MutationsAndSequencesToAnalyze;
            }
        }

        public override Dictionary<string, string> AminoAcidSubstitutions
        {
            get
            {
                return NRASCodon61AssaySetupParameters.Value.AminoAcidSubstitutions;
            }
        }

        public override Dictionary<string, string> CodonChanges
        {
            get
            {
                return NRASCodon61AssaySetupParameters.Value.CodonChanges;
            }
        }

        public override Dictionary<string, int> PolyIndexes
        {
            get
            {
                return NRASCodon61AssaySetupParameters.Value.PolyIndexes;
            }
        }

        public override Dictionary<string, string> Mutations
        {
            get
            {
                return NRASCodon61AssaySetupParameters.Value.Mutations;
            }
        }

        public override Dictionary<string, string> WildTypes
        {
            get
            {
                return NRASCodon61AssaySetupParameters.Value.WildTypes;
            }
        }

        public override double[] FullPatternNonspecificSignalSubtraction
        {
            get
            {
                // The parameters keep this as a List<double>, while the base class wants an array.
                // If the list is null, reading its Count throws a NullReferenceException.
                List<double> list = NRASCodon61AssaySetupParameters.Value.FullPatternNonspecificSignalSubtraction;
                // A new array is built on every get. Changing the returned array therefore leaves
                // the parameters' list as it was. An empty list gives an array of length 0.
                double[] array = new double[list.Count];
                // CopyTo keeps the order, so a list holding 0.1, 0.0 and 0.2 gives an array of
                // three elements in the same order.
                list.CopyTo(array);

                return array;
            }
        }
    }
}
