using System;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT
{
    /// <summary>
    /// The analysis result of a mutation site: the allele frequencies, the mutation found (if any) and
    /// its flag, and the single-base signal (RLU) of the site's region.
    /// </summary>
    public class MutationSiteAnalysisResult : AQAnalysisResult
    {
        #region Member Variables

        private IRAS_EXTAssaySetupProvider m_assaySetup;

        #endregion

        #region Constructors

        public MutationSiteAnalysisResult(FrequencyResult frequencyResult, string mutationId, MutationSiteResultFlag result, IRAS_EXTAssaySetupProvider assaySetup, double scaleFactor)
            : base(frequencyResult)
        {
            MutationId = mutationId;
            Result = result;
            m_assaySetup = assaySetup;
            ScaleFactor = scaleFactor;
        }

        #endregion

        #region Properties

        public MutationSiteResultFlag Result { get; private set; }

        /// <summary>
        /// The id of the mutation found; empty when none reached its LOD.
        /// </summary>
        public string MutationId { get; private set; }

        public double ScaleFactor { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// The frequency of the mutation found, in % units; 0 when no mutation was found.
        /// </summary>
        public decimal GetMutationFrequency()
        {
            string mutation;
            decimal frequency;
            if (FrequencyResult != null && !string.IsNullOrEmpty(MutationId) &&
                m_assaySetup.Mutations.TryGetValue(MutationId, out mutation) &&
                FrequencyResult.TryGetValue(mutation, out frequency))
            {
                return frequency * 100;
            }
            return 0;
        }

        public decimal GetMutationFrequency(int decimals)
        {
            return Math.Round(GetMutationFrequency(), decimals);
        }

        /// <summary>
        /// The frequency of the wild type, in % units: the rest of the site's two alleles.
        /// </summary>
        public decimal GetWildTypeFrequency()
        {
            return 100 - GetMutationFrequency();
        }

        /// <summary>
        /// The assay setup's LOD of the mutation found; null when no mutation was found.
        /// </summary>
        public LOD GetMutationLoD()
        {
            LOD lod;
            if (!string.IsNullOrEmpty(MutationId) && m_assaySetup.LimitOfDetection.TryGetValue(MutationId, out lod))
            {
                return lod;
            }
            return null;
        }

        #endregion
    }
}
