// Stand-in for the host's analysis library: see README ("Stand-ins").
namespace Sellezo.MelvaRio.Utils
{
    internal static class StandInMarker { }
}
