/*
 * Lists the two keys, pattern or frequency, for ordering results.
 */
using Sellezo.MelvaRio.PlugIns.Analysis.Utils;

namespace Sellezo.MelvaRio.PlugIns.Analysis.Utils {
	public enum ResultSortProperty {
		PATTERN,
		FREQUENCY
	}
}
