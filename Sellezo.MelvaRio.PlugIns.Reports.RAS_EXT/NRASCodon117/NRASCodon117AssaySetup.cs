using System.Collections.Generic;
using System.Xml.Serialization;
using Sellezo.MelvaRio.PlugIns.Analysis.Utils;
using System.Drawing;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.NRASCodon117
{
    public class NRASCodon117AssaySetup : RAS_EXTAssaySetup
    {
       /*This section describes the properties of the class that can be modified.*/

        #region Analyzing
        /// <summary>
        /// This property determines the sorting order
        /// </summary>
        public override ResultSortProperty ResultSortProperty
        {
            get
            {
                return ResultSortProperty.PATTERN;
            }
        }
        #endregion Analyzing
 
        /*---------------------------------------------------------------------------
         * This section contains descriptions of the "user setup parameters"
         * that are common to all assay types.
           --------------------------------------------------------------------------*/
 
        #region Assay Properties

        /// <summary>
        /// Get a representative graphical picture for the assay.
        /// </summary>
        public override Bitmap AssayPicture
        {
            get
            {
                return Properties.Resources.NRAS117;
            }
        }
 
        /// <summary>
        /// Get product name.
        /// </summary>
        public override string ProductName
        {
            get { return NRASCodon117AssaySetupParameters.Value.ProductName; }
        }
 
        /// <summary>
        /// Get Catalog Number.
        /// </summary>
        public override string CatalogNumber
        {
            get { return NRASCodon117AssaySetupParameters.Value.CatalogNumber; }
        }
 
        /// <summary>
        /// Get Name.
        /// </summary>
        public override string Name
        {
            get { return NRASCodon117AssaySetupParameters.Value.Name; }
        }
 
        /// <summary>
        /// Get description about this inherited assay setup class.
        /// </summary>
        public override string Description
        {
            get { return NRASCodon117AssaySetupParameters.Value.Description; }
        }
 
        /// <summary>
        /// Get wildtype of the target sequence.
        /// </summary>
        public override string WildType
        {
            get { return NRASCodon117AssaySetupParameters.Value.WildType; }
        }
 		
        /// <summary>
        /// Get S2A Setting.
        /// </summary>
        public override string StandardS2A
        {
            get { return NRASCodon117AssaySetupParameters.Value.StandardS2A; }
        }

        /// <summary>
        /// Get LimitOfDetection.
        /// </summary>
        public override Dictionary<string, LOD> LimitOfDetection
        {
            get { return NRASCodon117AssaySetupParameters.Value.LOD; }
        }
 
        /// <summary>
        /// Get dispensation order.
        /// </summary>
        public override string DispensationOrder
        {
            get { return NRASCodon117AssaySetupParameters.Value.DispensationOrder; }
        }

        /// <summary>
        /// Get a dictionary from the dispensation order index to a bool[]. if present, the analysis will take the bool[] to identify normalization peaks for this a
        /// dispensation order index
        /// </summary>
        public override Dictionary<string, bool[]> NormalizationPeaks
        {
            get { return null; }
        }

        /// <summary>
        /// Get a dictionary from the dispensation order index to a bool[]. if present, the analysis will take the bool[] to identify quality peaks for this a
        /// dispensation order index
        /// </summary>
        public override Dictionary<string, bool[]> QualityPeaks
        {
            get { return null; }
        }

        #endregion Assay Properties

        /*---------------------------------------------------------------------------
         * This section shows how to use the general parameters described above
         * and perform no custom analysis.
           --------------------------------------------------------------------------*/
 

        #region Do Not Modify (no change necessary)

        /*For Full Pattern assay, the FullSequenceToAnalyze will be used in analysis.*/
        public override Dictionary<string, string> FullPatternSequencesToAnalyze
        {
            get
            {
                return NRASCodon117AssaySetupParameters.Value.FullPatternSequencesToAnalyze;
            }
        }

        /// <summary>
        /// Get the identified mutations for Full Pattern.
        /// </summary>
        public override Dictionary<string, string> FullPatternMutations
        {
            get
            {
                return NRASCodon117AssaySetupParameters.Value.FullPatternMutations;
            }
        }

        /// <summary>
        /// Get the identified wildtypes in the aligned sequence for Full Pattern mode
        /// </summary>
        public override Dictionary<string, string> FullPatternWildTypes
        {
            get
            {
                return NRASCodon117AssaySetupParameters.Value.FullPatternWildTypes;
            }
        }

        /// <summary>
        /// Get the mutated sequences to analyze.
        /// </summary>
        public override Dictionary<string, string> MutationsAndSequencesToAnalyze
        {
            get
            {
                return NRASCodon117AssaySetupParameters.Value.MutationsAndSequencesToAnalyze;
            }
        }

        /// <summary>
        /// Get the amino acid substitution for each result. EG: 351G>C -> K117N
        /// </summary>
        public override Dictionary<string, string> AminoAcidSubstitutions
        {
            get
            {
                return NRASCodon117AssaySetupParameters.Value.AminoAcidSubstitutions;
            }
        }

        public override Dictionary<string, string> CodonChanges
        {
            get
            {
                return NRASCodon117AssaySetupParameters.Value.CodonChanges;
            }
        }

        public override Dictionary<string, int> PolyIndexes
        {
            get
            {
                return NRASCodon117AssaySetupParameters.Value.PolyIndexes;
            }
        }

        /// <summary>
        /// Get the mutated base to analyze in Mutation Profile mode.
        /// </summary>
        public override Dictionary<string, string> Mutations
        {
            get
            {
                return NRASCodon117AssaySetupParameters.Value.Mutations;
            }
        }

        /// <summary>
        /// Get the wild type base at the mutation position in the target sequence in Mutation Profile mode.
        /// </summary>
        public override Dictionary<string, string> WildTypes
        {
            get
            {
                return NRASCodon117AssaySetupParameters.Value.WildTypes;
            }
        }

        /// <summary>
        /// Get a list of nonspecific signal to be subtracted in Full Pattern mode.
        /// </summary>
        public override double[] FullPatternNonspecificSignalSubtraction
        {
            get
            {
                var fullPatternSubtraction = NRASCodon117AssaySetupParameters.Value.FullPatternNonspecificSignalSubtraction;
                var result = new double[fullPatternSubtraction.Count];
                for (int i = 0; i < fullPatternSubtraction.Count; i++)
                {
                    result[i] = fullPatternSubtraction[i];
                }
                return result;
            }
        }

        #endregion Do Not Modify (no change necessary)

    }
}
