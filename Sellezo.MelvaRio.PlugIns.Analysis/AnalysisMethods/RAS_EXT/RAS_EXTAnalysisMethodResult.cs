/*
 * Collects the per-site results of one analysis under an assay name and gives index-based access
 * to them, plus a comparer that orders those results by the quality of their mutation-site result.
 * The indexed accessors share one guard: they return null when AnalysisResults was never assigned
 * or the index is past its end, so callers must test for null. AnalysisResults is publicly
 * settable and is not filled by either constructor.
 */
using System.Collections.Generic;
using Sellezo.MelvaRio.Analysis.AnalysisMethods.AQAnalysis;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT {
	public class RAS_EXTAnalysisMethodResult : AQAnalysisMethodResult, IRAS_EXTAnalysisMethodResult {

		#region Properties

		public string AssayName { get; private set; }

		public List<IRAS_EXTAnalysisResult> AnalysisResults { get; set; }
		#endregion

		#region Constructors
		public RAS_EXTAnalysisMethodResult() : base() {
		}

		public RAS_EXTAnalysisMethodResult(string assayName) {
			AssayName = assayName;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Only the upper bound is checked, so idx must be non-negative; with three results, idx 3
		/// returns null while idx -1 reaches the list indexer, which throws.
		/// </summary>
		public MutationSiteAnalysisResult GetMutationSiteResult(int idx) {

			if (AnalysisResults != null) {
				if (AnalysisResults.Count > idx) {
					return AnalysisResults[idx].GetMutationSiteResult();
				}
			}

			return null;
		}

		public float[] GetIdealTheoreticalCombination(int idx) {
			if (AnalysisResults != null) {
				if (AnalysisResults.Count > idx) {
					return AnalysisResults[idx].GetIdealTheoreticalCombination();
				}
			}

			return null;
		}

		public IRAS_EXTAnalysisResult GetAnalysisResult(int idx) {
			if (AnalysisResults != null) {
				if (AnalysisResults.Count > idx) {
					return AnalysisResults[idx];
				}
			}

			return null;
		}
		#endregion
	}

	/// <summary>
	/// Sorts results by descending mutation-site quality so the best comes first; pairs with a null
	/// result, null site result or null quality compare equal.
	/// </summary>
	public class RAS_EXTAnalysisResultCompareQuality : IComparer<IRAS_EXTAnalysisResult> {

		#region Constructors
		public RAS_EXTAnalysisResultCompareQuality() {
		}
		#endregion
		#region Methods
		public int Compare(IRAS_EXTAnalysisResult result1, IRAS_EXTAnalysisResult result2) {

			if (result1 != null && result2 != null) {

				MutationSiteAnalysisResult mutSite1 = result1.GetMutationSiteResult();
				MutationSiteAnalysisResult mutSite2 = result2.GetMutationSiteResult();

				int compareValue = CompareQuality(mutSite1, mutSite2);
				if (compareValue != 0) {
					return compareValue;
				}
			}

			return 0;
		}

		/// <summary>
		/// Returns -1 when the first quality is higher: qualities 0.9 and 0.5 give 0.9 &lt; 0.5
		/// false, so -1, and the 0.9 result sorts first.
		/// </summary>
		static int CompareQuality(IAQAnalysisResult mutSite1, IAQAnalysisResult mutSite2) {
			if (mutSite1 != null && mutSite2 != null) {

				if (mutSite1.Quality != null && mutSite2.Quality != null) {
					if (mutSite1.Quality.Quality == mutSite2.Quality.Quality) {
						return 0;
					} else {
						if (mutSite1.Quality.Quality < mutSite2.Quality.Quality) {
							return 1;
						} else {
							return -1;
						}
					}
				}
			}

			return 0;
		}
		#endregion
	}
}
