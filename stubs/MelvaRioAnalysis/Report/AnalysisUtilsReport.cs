// Stand-in for the host (not the real host): the analysis utilities that the report calls.
using Sellezo.MelvaRio.Analysis.Structures;

namespace Sellezo.MelvaRio.Utils
{
    public static partial class AnalysisUtils
    {
        /// <summary>
        /// For each moment, the index of the first timestamp at or after it (timestamps ascending);
        /// timestamps.Length when none is.
        /// </summary>
        public static int[] GetDispIndices(int[] moments, int[] timestamps)
        {
            int[] indices = new int[moments.Length];
            int index = 0;
            for (int i = 0; i < moments.Length; i++)
            {
                if (i > 0 && moments[i] < moments[i - 1])
                    index = 0;
                while (index < timestamps.Length && timestamps[index] < moments[i])
                    index++;
                indices[i] = index;
            }
            return indices;
        }

        /// <summary>The quality as the report prints it.</summary>
        public static string ConvertQualityToString(Quality quality)
        {
            switch (quality)
            {
                case Quality.ACCEPTABLE: return "Passed";
                case Quality.CHECK: return "Check";
                case Quality.FAILED_AGAINST_REFPATT: return "Failed (reference pattern)";
                case Quality.FAILED_AGAINST_NORMALISATION: return "Failed (normalization)";
                case Quality.FAILED_AGAINST_CONTROLBEAD: return "Failed (control bead)";
                default: return "Failed";
            }
        }
    }
}
