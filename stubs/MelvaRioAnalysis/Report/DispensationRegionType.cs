// Stand-in for the host (not the real host): the kind of region a dispensation lies in, for plots.
namespace Sellezo.MelvaRio.PlugIns.AnalysisStepInterfaces
{
    public enum DispensationRegionType
    {
        InPhase,
        OutOfPhase,
        NonRegionRegion
    }
}
