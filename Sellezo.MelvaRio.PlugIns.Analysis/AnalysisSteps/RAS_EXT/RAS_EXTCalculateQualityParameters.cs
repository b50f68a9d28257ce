/*
 * Holds the quality-calculation settings for this assay: a reanalysis limit read from the
 * default-value provider plus two fixed tolerance curves, one for lower and one for higher peak
 * errors. Each curve is a list of (multiplicity, tolerance) points with ascending keys, and the
 * two getters turn a peak multiplicity into a tolerance by linear interpolation between
 * neighbouring points. Past the last point the tolerance grows in proportion to multiplicity
 * through that point. The lower curve climbs to 150 at 1000, while the higher curve stays at 0.42
 * from 3 on.
 */
using System.Collections.Generic;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.CalculateQuality;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT {
	public class RAS_EXTCalculateQualityParameters : AQCalculateQualityParameters {

		#region Member Variables

		private List<KeyValuePair<int, double>> m_lowerPeakErrorToleranceCurves;
		private List<KeyValuePair<int, double>> m_higherPeakErrorToleranceCurves;
		#endregion
		#region Properties

		public double ReAnalyzationLimit { get; private set; }
		#endregion
		#region Constructors
		/// <summary>
		/// defaultValues is dereferenced here, so it must not be null; the base constructor
		/// receives it first.
		/// </summary>
		public RAS_EXTCalculateQualityParameters(IRAS_EXTCalculateQualityDefaultParameterProvider defaultValues)
			: base(defaultValues) {

			ReAnalyzationLimit = defaultValues.ReAnalyzationLimit;

			// Keys must stay strictly ascending and distinct, because the getters divide by the
			// gap between neighbouring keys.
			m_lowerPeakErrorToleranceCurves = new List<KeyValuePair<int, double>>();
			m_lowerPeakErrorToleranceCurves.Add(new KeyValuePair<int, double>(0, 0.30));
			m_lowerPeakErrorToleranceCurves.Add(new KeyValuePair<int, double>(1, 0.30));
			m_lowerPeakErrorToleranceCurves.Add(new KeyValuePair<int, double>(2, 0.45));
			m_lowerPeakErrorToleranceCurves.Add(new KeyValuePair<int, double>(3, 0.55));
			m_lowerPeakErrorToleranceCurves.Add(new KeyValuePair<int, double>(4, 0.65));
			m_lowerPeakErrorToleranceCurves.Add(new KeyValuePair<int, double>(5, 0.74));
			m_lowerPeakErrorToleranceCurves.Add(new KeyValuePair<int, double>(1000, 150));

			m_higherPeakErrorToleranceCurves = new List<KeyValuePair<int, double>>();
			m_higherPeakErrorToleranceCurves.Add(new KeyValuePair<int, double>(0, 0.30));
			m_higherPeakErrorToleranceCurves.Add(new KeyValuePair<int, double>(1, 0.30));
			m_higherPeakErrorToleranceCurves.Add(new KeyValuePair<int, double>(2, 0.45));
			m_higherPeakErrorToleranceCurves.Add(new KeyValuePair<int, double>(3, 0.42));
			m_higherPeakErrorToleranceCurves.Add(new KeyValuePair<int, double>(4, 0.42));
			m_higherPeakErrorToleranceCurves.Add(new KeyValuePair<int, double>(5, 0.42));
			m_higherPeakErrorToleranceCurves.Add(new KeyValuePair<int, double>(1000, 0.42));
		}
		#endregion
		#region Methods

		/// <summary>
		/// Scans adjacent point pairs and interpolates in the first pair whose keys bracket
		/// multiplicity; an exact key shared by two pairs is taken from the earlier pair, with the
		/// same result. Example: 2.5 lies between (2, 0.45) and (3, 0.55), giving 0.45 + 0.5 × 0.10
		/// = 0.50; 10 lies between (5, 0.74) and (1000, 150), giving about 1.49.
		/// </summary>
		public double GetLowerPeakErrorTolerance(double multiplicity) {

			for (int i = 0; i < m_lowerPeakErrorToleranceCurves.Count - 1; i++) {

				if (multiplicity >= m_lowerPeakErrorToleranceCurves[i].Key) {
					if (multiplicity <= m_lowerPeakErrorToleranceCurves[i + 1].Key) {
						var topCurveValue = m_lowerPeakErrorToleranceCurves[i];

						return topCurveValue.Value + ((multiplicity - (m_lowerPeakErrorToleranceCurves[i].Key)) / (m_lowerPeakErrorToleranceCurves[i + 1].Key - m_lowerPeakErrorToleranceCurves[i].Key)) *
							(m_lowerPeakErrorToleranceCurves[i + 1].Value - m_lowerPeakErrorToleranceCurves[i].Value);
					}
				}
			}

			// Reached for multiplicity above 1000 or below 0: 1500 gives 1500 × 150 / 1000 = 225,
			// and -1 gives -0.15.
			return multiplicity * m_lowerPeakErrorToleranceCurves[m_lowerPeakErrorToleranceCurves.Count - 1].Value / m_lowerPeakErrorToleranceCurves[m_lowerPeakErrorToleranceCurves.Count - 1].Key;
		}

		/// <summary>
		/// Same interpolation on the higher curve: 2.5 gives 0.45 + 0.5 × (0.42 − 0.45) = 0.435,
		/// and 1500 falls through to 1500 × 0.42 / 1000 = 0.63.
		/// </summary>
		public double GetHigherPeakErrorTolerance(double multiplicity) {

			for (int i = 0; i < m_higherPeakErrorToleranceCurves.Count - 1; i++) {

				if (multiplicity >= m_higherPeakErrorToleranceCurves[i].Key) {
					if (multiplicity <= m_higherPeakErrorToleranceCurves[i + 1].Key) {
						var topCurveValue = m_higherPeakErrorToleranceCurves[i];

						return topCurveValue.Value + ((multiplicity - (m_higherPeakErrorToleranceCurves[i].Key)) / (m_higherPeakErrorToleranceCurves[i + 1].Key - m_higherPeakErrorToleranceCurves[i].Key)) *
							(m_higherPeakErrorToleranceCurves[i + 1].Value - m_higherPeakErrorToleranceCurves[i].Value);
					}
				}
			}

			return multiplicity * m_higherPeakErrorToleranceCurves[m_higherPeakErrorToleranceCurves.Count - 1].Value / m_higherPeakErrorToleranceCurves[m_higherPeakErrorToleranceCurves.Count - 1].Key;
		}
		#endregion
	}
}
