// Stand-in for the host's analysis library (not the real host): the base of the analysis settings,
// one shared instance per settings class, read from the application's config file or the defaults.
using System.Configuration;

namespace Sellezo.MelvaRio.Analysis.IniManipulation
{
    public abstract class ScopedParameters<T> : ApplicationSettingsBase where T : ScopedParameters<T>, new()
    {
        public static T Value { get; } = new T();
    }
}
