using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Analysis.Utils;
using Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.NRASCodon12_13.Properties;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.NRASCodon12_13
{
    /// <summary>
    /// Defines the hard-coded settings for the NRASCodon12_13 assay
    /// </summary>
    public class NRASCodon12_13AssaySetup : RAS_EXTAssaySetup
    {
        #region AssaySetup Members

        /// <summary>
        /// How results from the assay should be sorted
        /// </summary>
        public override ResultSortProperty ResultSortProperty { get { return ResultSortProperty.PATTERN; } }

        /// <summary>
        /// An image displayed in the upper left hand corner during report review and printing
        /// </summary>
        public override Bitmap AssayPicture { get { return Properties.Resources.NRAS12_13; } }
        #endregion

        #region RAS_EXTAssaySetup Members

        /// <summary>
        /// Name of the product used on instruments, e.g. "EGFR Pyro Kit"
        /// </summary>
        public override string ProductName { get { return NRASCodon12_13AssaySetupParameters.Value.ProductName; } }

        /// <summary>
        /// Catalog number of the product, e.g. "971512"
        /// </summary>
        public override string CatalogNumber { get { return NRASCodon12_13AssaySetupParameters.Value.CatalogNumber; } }

        /// <summary>
        /// Name used during report documentation and review, e.g. "EGFR Mutations Analysis"
        /// </summary>
        public override string Name { get { return NRASCodon12_13AssaySetupParameters.Value.Name; } }

        /// <summary>
        /// Information about the purpose of the assay suitable for any type of audience
        /// </summary>
        public override string Description { get { return NRASCodon12_13AssaySetupParameters.Value.Description; } }

        /// <summary>
        /// Reference genome sequence for the assay, e.g. "TCAGTATAATTCTCGATTAACAGGTGGGAGCAAAAGTG"
        /// </summary>
        public override string WildType { get { return NRASCodon12_13AssaySetupParameters.Value.WildType; } }

        /// <summary>
        /// Genome sequence for the pre-defined mutation included with the assay, e.g. "T2G"
        /// </summary>
        public override string StandardS2A { get { return NRASCodon12_13AssaySetupParameters.Value.StandardS2A; } }

        /// <summary>
        /// Definition of lower limits of detection for every and each of the mutations in the assay
        /// </summary>
        public override Dictionary<String, LOD> LimitOfDetection {  get {  return NRASCodon12_13AssaySetupParameters.Value.LOD;  }  }

        /// <summary>
        /// Order of nucleotide deposits for analysis of sequence profiles
        /// </summary>
        public override string DispensationOrder {  get {  return NRASCodon12_13AssaySetupParameters.Value.DispensationOrder;  }  }

        /// <summary>
        /// Flags for which assay positions to use for normalization
        /// </summary>
        public override Dictionary<String, bool[]> NormalizationPeaks { get { return null; } }
        
        /// <summary>
        /// Flags for which assay positions to use for quality control
        /// </summary>
        public override Dictionary<String, bool[]> QualityPeaks { get { return null; } }

        /// <summary>
        /// Sequences of sub-strings of DNA to analyze for full pattern based analysis
        /// </summary>
        public override Dictionary<String, String> FullPatternSequencesToAnalyze { get { return NRASCodon12_13AssaySetupParameters.Value.FullPatternSequencesToAnalyze; } }

        /// <summary>
        /// Mutation type to detect for full pattern based analysis
        /// </summary>
        public override Dictionary<String, String> FullPatternMutations { get { return NRASCodon12_13AssaySetupParameters.Value.FullPatternMutations; } }

        /// <summary>
        /// Wild-type for full pattern based analysis
        /// </summary>
        public override Dictionary<String, String> FullPatternWildTypes { get { return NRASCodon12_13AssaySetupParameters.Value.FullPatternWildTypes; } }

        /// <summary>
        /// Sequences of sub-strings of DNA to analyze
        /// </summary>
        public override Dictionary<String, String> MutationsAndSequencesToAnalyze { get { return NRASCodon12_13AssaySetupParameters.Value.MutationsAndSequencesToAnalyze; } } 
        
        /// <summary>
        /// Amino acid substitutions in human protein corresponding to each mutation
        /// </summary>
        public override Dictionary<String, String> AminoAcidSubstitutions { get { return NRASCodon12_13AssaySetupParameters.Value.AminoAcidSubstitutions; } }

        /// <summary>
        /// Nucleotide change(s) in DNA corresponding to each mutation
        /// </summary>
        public override Dictionary<String, String> CodonChanges { get { return NRASCodon12_13AssaySetupParameters.Value.CodonChanges; } }

        /// <summary>
        /// Expected start positions index for each mutation and sequence to analyze
        /// </summary>
        public override Dictionary<String, Int32> PolyIndexes { get { return NRASCodon12_13AssaySetupParameters.Value.PolyIndexes; } }

        /// <summary>
        /// Nucleotide marked as a mutation in nucleotide based analysis
        /// </summary>
        public override Dictionary<String, String> Mutations { get { return NRASCodon12_13AssaySetupParameters.Value.Mutations; } }

        /// <summary>
        /// Wild-type of the expected pattern for each mutation
        /// </summary>
        public override Dictionary<String, String> WildTypes { get { return NRASCodon12_13AssaySetupParameters.Value.WildTypes; } }

        /// <summary>
        /// This part of NRAS sequences does not differ by mutations  
        /// </summary>
        public override double[] FullPatternNonspecificSignalSubtraction { get { System.Collections.Generic.List<double> list = NRASCodon12_13AssaySetupParameters.Value.FullPatternNonspecificSignalSubtraction; var array = new double[list.Count]; list.CopyTo(array); return array; } }


        #endregion
    }
}
