using System.Resources;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.Properties
{
    /// <summary>The report's texts (RAS_EXTMessages.resx).</summary>
    internal static class RAS_EXTMessages
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.Properties.RAS_EXTMessages", typeof(RAS_EXTMessages).Assembly);

        internal static string ErrorsDuringRun
        {
            get { return resourceManager.GetString("ErrorsDuringRun"); }
        }

        internal static string HeaderText
        {
            get { return resourceManager.GetString("HeaderText"); }
        }

        internal static string Mutation
        {
            get { return resourceManager.GetString("Mutation"); }
        }

        internal static string OnlyValidWithRalsatraKits
        {
            get { return resourceManager.GetString("OnlyValidWithRalsatraKits"); }
        }

        internal static string PotentialMutation
        {
            get { return resourceManager.GetString("PotentialMutation"); }
        }

        internal static string ValidateResultNote
        {
            get { return resourceManager.GetString("ValidateResultNote"); }
        }

        internal static string WarningsDuringRun
        {
            get { return resourceManager.GetString("WarningsDuringRun"); }
        }

        internal static string WarningSignExplanation
        {
            get { return resourceManager.GetString("WarningSignExplanation"); }
        }

        internal static string WildType
        {
            get { return resourceManager.GetString("WildType"); }
        }

        internal static string WrongVersionOfMainApp
        {
            get { return resourceManager.GetString("WrongVersionOfMainApp"); }
        }
    }
}
