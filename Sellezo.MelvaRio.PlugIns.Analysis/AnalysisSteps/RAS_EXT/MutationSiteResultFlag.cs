/*
 * Enumerates the outcome assigned to each mutation site. The members keep their default numbering,
 * so None is 0 and is therefore the value of any unset field of this type.
 */
namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT {
	/// <summary>
	/// An enum to determine the result type of a mutation site.
	/// </summary>
    public enum MutationSiteResultFlag
    {
        /// <summary>
        /// none makes the view show the reference results as normal.
        /// </summary>
        None,
        /// <summary>
        /// The analysis sequence is the wild type one
        /// </summary>
        WildType,

        /// <summary>
        /// Indicates that a mutation was found
        /// </summary>
        Mutation,

        /// <summary>
        /// Declared last, so its underlying value is 3.
        /// </summary>
        PotentialMutation
	}

}
