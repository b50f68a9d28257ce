/*
 * Extends the generic AQ quality-calculation input with the RAS_EXT assay setup and the index of
 * the mutation site being scored. The base class receives all other inputs unchanged: run data,
 * analyzed theoretical histogram, filtered pyrogram, peak properties, and the scale/drop-off and
 * peak-use results.
 */
using Sellezo.MelvaRio.Analysis;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.CalculateQuality;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.ComputeScaleAndDropOff;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.DetermineUseOfPeaks;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT
{
    public class RAS_EXTCalculateQualityInData : AQCalculateQualityInData
    {
        /// <summary>
        /// mutationSiteIdx and assaySetup are stored as given, with no range or null check.
        /// </summary>
        public RAS_EXTCalculateQualityInData(IRunDataProvider analysisInData, 
                                               TheoreticalHistogram analyzedTheoreticalHistogram, 
                                               IFilteredPyrogramProvider filteredPyrogram, 
                                               IPeakPropertiesProvider peakProperties, 
                                               ComputeScaleAndDropOffResult computeScaleAndDropOffResult, 
                                               DetermineUseOfPeaksResult determineUseOfPeaksResult, 
                                               IRAS_EXTAssaySetupProvider assaySetup,
                                               int mutationSiteIdx)
            : base(analysisInData, 
                    analyzedTheoreticalHistogram, 
                    filteredPyrogram, 
                    peakProperties, 
                    computeScaleAndDropOffResult, 
                    determineUseOfPeaksResult)
        {
            this.AssaySetup = assaySetup;
            // Both extra values are set only in the constructor; the private setters keep them
            // fixed for the object's lifetime.
            this.MutationSiteIdx = mutationSiteIdx;
        }

        public int MutationSiteIdx { get; private set; }
        public IRAS_EXTAssaySetupProvider AssaySetup { get; private set; }
    }
}
