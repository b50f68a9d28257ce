/*
 * Supplies this method's default wild type, dispensation order and sequence to analyze, all as
 * read-only strings.
 */
namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT {
    /// <summary>
    /// Interface that defines methods used to get Default Sequence to analyze and Assay.
    /// </summary>
    public interface IRAS_EXTMethodDefaultParameterProvider {
        string WildType { get; }
        string DispensationOrder { get; }
        string SequenceToAnalyze { get; }
    }
}
