// Stand-in for the host's analysis library (not the real host): how strictly a quality limit is
// applied; the level picks its factor from a settings list (Low, Medium, High in that order).
namespace Sellezo.MelvaRio.Analysis.AnalysisSteps
{
    public enum StringencyValue
    {
        Low,
        Medium,
        High
    }
}
