/*
 * Input contract for the RAS_EXT analysis method: generic method input and run data, plus the
 * RAS_EXT assay setup.
 */
using Sellezo.MelvaRio.Analysis;
using Sellezo.MelvaRio.Analysis.AnalysisMethods;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT
{
    public interface IRAS_EXTAnalysisMethodInData : IAnalysisMethodInData, IRunDataProvider
    {
        Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT.IRAS_EXTAssaySetupProvider AssaySetup { get; }
    }
}
