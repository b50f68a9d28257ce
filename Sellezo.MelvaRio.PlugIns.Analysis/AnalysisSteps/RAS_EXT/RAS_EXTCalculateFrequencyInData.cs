/*
 * Carries the inputs of the frequency calculation step. The theoretical histogram and peak
 * properties go to the polymorphism-calculation base class, and the sequence, PolyIdx, mutation id
 * and assay setup are stored alongside, each set once by the constructor. The explicit interface
 * section re-exposes values the base class already holds, so code that only has an
 * IRAS_EXTCalculateFrequencyInData can read the histogram, signal and signal-to-noise values, real
 * peaks and real peak level.
 */
using Sellezo.MelvaRio.Analysis.AnalysisSteps.PolymorphismCalculation;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.Analysis;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT {
	public class RAS_EXTCalculateFrequencyInData : PolymorphismCalculationInData, IRAS_EXTCalculateFrequencyInData {

		#region Properties

		public string MutationId { get; private set; }

		public IRAS_EXTAssaySetupProvider AssaySetup { get; private set; }

		public string SequenceToAnalyze { get; private set; }

		public int PolyIdx { get; private set; }
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="theoreticalHistogram">The theoretical histogram of the sequence to analyze.</param>
		/// <param name="peakProperties">The signal values associated with their peak times.</param>
		public RAS_EXTCalculateFrequencyInData(TheoreticalHistogram theoreticalHistogram, IPeakPropertiesProvider peakProperties, string sequenceToAnalyze, int polyIdx, string mutationId, IRAS_EXTAssaySetupProvider assaySetup)
			: base(theoreticalHistogram, peakProperties) {
        
			MutationId = mutationId;
			AssaySetup = assaySetup;
			SequenceToAnalyze = sequenceToAnalyze;
			PolyIdx = polyIdx;
		}
		#endregion
		#region IRAS_EXTCalculateFrequencyInData interface

		/// <summary>
		/// These explicit implementations only forward to the inherited members of the same name
		/// and are reachable only through the interface, not on the class itself.
		/// </summary>
		TheoreticalHistogram IRAS_EXTCalculateFrequencyInData.TheoreticalHistogram {
			get { return TheoreticalHistogram; }
		}

		Histogram IRAS_EXTCalculateFrequencyInData.SignalValues {
			get { return SignalValues; }
		}

		Histogram IRAS_EXTCalculateFrequencyInData.SignalToNoiseValues {
			get { return SignalToNoiseValues; }
		}

		int[] IRAS_EXTCalculateFrequencyInData.RealPeaks {
			get { return RealPeaks; }
		}

		double IRAS_EXTCalculateFrequencyInData.RealPeakLevel {
			get { return RealPeakLevel; }
		}
		#endregion
	}
}
