/*
 * Builds the theoretical histogram for a sequence by simulating the dispensation order nucleotide
 * by nucleotide and cutting the outcome into regions: constant stretches, out-of-phase stretches,
 * optional one-nucleotide control regions and a final region. The constructors convert the
 * dispensation order and call SetTheoreticalHistogram, which drives an AlleleCombinations object
 * and calls the Save and Add helpers. Those helpers share a region start position and a string of
 * pending dispensations, each adding a region and returning where the next one begins. Validate
 * runs constraints against the finished histogram and merges their errors or warnings into one
 * ConstraintError.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Sellezo.MelvaRio.Analysis.Structures;
using System.Collections.Specialized;

namespace Sellezo.MelvaRio.PlugIns.Analysis.Structures {
	[Serializable()]
	public class RAS_EXTTheoreticalHistogram : TheoreticalHistogram, ICloneable, IConstrainable<IConstraint<RAS_EXTTheoreticalHistogram>> {

		#region Member Variables

		/// <summary>
		/// Passed to AlleleCombinations as its MaxNrOfOutOfPhaseAlleles limit.
		/// </summary>
		private const int m_maxNrOfOutOfPhaseAlleles = 32;
		/// <summary>
		/// Dispensation character handled as a control; it stays null unless a constructor taking
		/// bisulfiteControl sets it, and null turns the control handling off.
		/// </summary>
		private char? m_bisulfiteControl = null;

		protected List<IConstraint<RAS_EXTTheoreticalHistogram>> m_constraints = new List<IConstraint<RAS_EXTTheoreticalHistogram>>();

		#endregion

		#region Constructors

		public RAS_EXTTheoreticalHistogram() : base() {
		}

		public RAS_EXTTheoreticalHistogram(string sequenceToAnalyze, string dispensationOrder)
			: this(new Sequence(sequenceToAnalyze), dispensationOrder) {
		}

		/// <summary>
		/// Only the reference part of the converted dispensation order is simulated.
		/// </summary>
		public RAS_EXTTheoreticalHistogram(Sequence sequenceToAnalyze, string dispensationOrder) {
			string pslDispOrder, refDispOrder;
			MelvaRio.Utils.AnalysisUtils.ConvertDispensationOrders(dispensationOrder, out refDispOrder, out pslDispOrder);
			SetTheoreticalHistogram(sequenceToAnalyze, refDispOrder);
		}

		public RAS_EXTTheoreticalHistogram(string sequenceToAnalyze, string dispensationOrder, char? bisulfiteControl)
			: this(new Sequence(sequenceToAnalyze), dispensationOrder, bisulfiteControl) {
		}

		/// <summary>
		/// The control character must be stored before SetTheoreticalHistogram runs, because
		/// SetConversionControls reads it during the simulation.
		/// </summary>
		public RAS_EXTTheoreticalHistogram(Sequence sequenceToAnalyze, string dispensationOrder, char? bisulfiteControl) {

			m_bisulfiteControl = bisulfiteControl;

			string pslDispOrder, refDispOrder;
			MelvaRio.Utils.AnalysisUtils.ConvertDispensationOrders(dispensationOrder, out refDispOrder, out pslDispOrder);
			SetTheoreticalHistogram(sequenceToAnalyze, refDispOrder);
		}

		public RAS_EXTTheoreticalHistogram(SubSequenceCollection regions) : base() {
		}

		#endregion

		#region Methods
		/// <summary>
		/// For each dispensed nucleotide, the phase flags decide what is saved. Leaving phase
		/// closes the pending constant region. A dispensation reported in phase while the state
		/// stays in phase closes a constant region plus a one-nucleotide out-of-phase region. A
		/// control nucleotide gets its own region, and regaining phase closes the out-of-phase
		/// region with the dispensations collected meanwhile. Unhandled nucleotides are appended to
		/// the pending string; at the sequence end the tail becomes the last region, and
		/// dispensations left after the loop are flushed the same way.
		/// </summary>
		private void SetTheoreticalHistogram(Sequence sequenceToAnalyze, string dispensationOrder) {

			// Add a null region in the start for the insertion in the while loop to be consistent
			Sequence sequence = (Sequence)sequenceToAnalyze.Clone();
			sequence.SubSequences.Insert(0, new ConservedSequence(""));
			AlleleCombinations combinations = new AlleleCombinations(sequence);
			combinations.MaxNrOfOutOfPhaseAlleles = m_maxNrOfOutOfPhaseAlleles;

			SequencePosition regionStart = new SequencePosition(1, 0);

			// This allele-mode copy is only used to step to the position after a given one via
			// GetNextPosition.
			Sequence sequenceAlleles = (Sequence)sequence.Clone();
			sequenceAlleles.SetRepresentationMode(RepresentationMode.Alleles);

			SequencePosition prevInPhasePos = null;
			bool dispensationFinished = false;

			// Analysis and sequence constraint exceptions reach the caller; ToManyAllelesException
			// and any other exception end the build quietly, keeping the regions added so far.
			try {

				if (sequence.Count > 0) {

					string dispensations = string.Empty;
					bool previousInPhase = true;

					bool handled;
					bool inPhase;
					foreach (char nucleotide in dispensationOrder) {
						handled = false;

						// Remembered before Dispensate moves it, so the helpers can end a constant
						// region just before this dispensation.
						prevInPhasePos = combinations.LastInPhasePosition;

						dispensationFinished = combinations.Dispensate(nucleotide, out inPhase);

						combinations.Compress();

						// The phase flags are compared with previousInPhase before it is updated
						// below, and the combinations are compressed again after SetInPhaseStatus.
						if (!combinations.IsInPhase && previousInPhase) {

							// Save chain of constant sequence
							regionStart = SaveConstantRegion(sequence, combinations, sequenceAlleles, dispensations, regionStart, combinations.LastInPhasePosition);
							dispensations = string.Empty;
							previousInPhase = combinations.IsInPhase;

							combinations.SetInPhaseStatus(inPhase);
							combinations.Compress();

						} else if (inPhase) {
							if (previousInPhase && combinations.IsInPhase) {

								// Save chain of non constant sequence
								regionStart = SaveConstantRegion(sequence, combinations, sequenceAlleles, dispensations, regionStart, prevInPhasePos);
								regionStart = SaveOutOfPhaseRegion(sequence, combinations, regionStart, sequenceAlleles, combinations.LastOutOfPhaseRegionType, dispensationFinished, nucleotide.ToString());
								dispensations = string.Empty;
								previousInPhase = combinations.IsInPhase;

								combinations.SetInPhaseStatus(inPhase);
								combinations.Compress();

								handled = true;
							}
						}

						// Add bisulfite control if any
						handled |= SetConversionControls(sequence, combinations, ref regionStart, sequenceAlleles, prevInPhasePos, ref dispensations, previousInPhase, nucleotide);
						if (!handled)
							dispensations += nucleotide.ToString();

						// Check this dispensation does not out of phase 
						if (combinations.IsInPhase && !previousInPhase) {
							regionStart = SaveOutOfPhaseRegion(sequence, combinations, regionStart, sequenceAlleles, combinations.LastOutOfPhaseRegionType, dispensationFinished, dispensations);
							dispensations = string.Empty;
						}

						// Save this phase char for check with next dispensations
						previousInPhase = combinations.IsInPhase;

						// A null next position means the last in-phase position is the sequence
						// end; the tail is then closed as the last region and regionStart is set
						// to that same null position.
						SequencePosition nextPos = sequenceAlleles.GetNextPosition(combinations.LastInPhasePosition);

						if (regionStart != null && nextPos == null) {
							AddLastRegion(sequence, combinations, regionStart, dispensationFinished, dispensations, previousInPhase);
							regionStart = sequenceAlleles.GetNextPosition(combinations.LastInPhasePosition);
							dispensations = string.Empty;
						}
					}

					// Dispensations still pending after the whole order has been simulated form
					// the last region.
					if (dispensations.Length > 0) {
						AddLastRegion(sequence, combinations, regionStart, dispensationFinished, dispensations, previousInPhase);
					}
				}
			} catch (Exceptions.AnalysisException e) {
				throw e;
			} catch (Exceptions.SequenceConstraintException e) {
				throw e;
			} catch (Exceptions.ToManyAllelesException) {
			} catch (Exception) {
			}
		}

		/// <summary>
		/// Adds a region of the given type from regionStart to the current last in-phase position
		/// only when dispensations is non-empty; the returned start is the position after the last
		/// in-phase position either way.
		/// </summary>
		private SequencePosition SaveOutOfPhaseRegion(Sequence sequence, AlleleCombinations combinations, SequencePosition regionStart, Sequence sequenceAlleles, RegionType regionType, bool dispensationFinished, string dispensations) {

			SequencePosition retVal = (SequencePosition)regionStart.Clone();

			Sequence constantRegion = sequence.SubSequence(regionStart, combinations.LastInPhasePosition);
			retVal = sequenceAlleles.GetNextPosition(combinations.LastInPhasePosition);

			// Add the dispensations if any
			if (dispensations.Length > 0)
				AddRegion(SequenceRegion.CreateRegion(constantRegion, dispensations, regionType, dispensationFinished));

			return retVal;
		}

		/// <summary>
		/// With no pending dispensations nothing is added and a clone of regionStart comes back, so
		/// the next region starts at the same place; otherwise a Constant region ending at
		/// regionEnd is added and the position after regionEnd is returned.
		/// </summary>
		private SequencePosition SaveConstantRegion(Sequence sequence, AlleleCombinations combinations, Sequence sequenceAlleles, string dispensations, SequencePosition regionStart, SequencePosition regionEnd) {
			Sequence constantRegion;
			SequencePosition retValue = (SequencePosition)regionStart.Clone();

			if (string.IsNullOrEmpty(dispensations) == false) {

				constantRegion = sequence.SubSequence(regionStart, regionEnd);
				retValue = sequenceAlleles.GetNextPosition(regionEnd);

				if (dispensations.Length > 0)
					AddRegion(SequenceRegion.CreateRegion(constantRegion, dispensations, RegionType.Constant, true));
			}

			return retValue;
		}

		/// <summary>
		/// Handles a dispensation of the control character while the combinations were and still
		/// are in phase. It qualifies only if the sequence between the previous and the new
		/// in-phase position is empty, meaning the dispensation added no bases. Then pending
		/// dispensations are saved as a Constant region first, the control follows as a
		/// one-nucleotide PositionedConstant region, and regionStart and dispensations are updated
		/// through ref so the caller continues after the control.
		/// </summary>
		private bool SetConversionControls(Sequence sequence, AlleleCombinations combinations, ref SequencePosition regionStart, Sequence sequenceAlleles, SequencePosition prevInPhasePos, ref string dispensations, bool previousInPhase, char nucleotide) {

			// Check input parameter is correct and if no don't have control
			if (m_bisulfiteControl == null)
				return false;

			// Add bisulfite control if any
			if (combinations.IsInPhase && previousInPhase == true && nucleotide == m_bisulfiteControl) {

				Sequence constantRegion = sequence.SubSequence(sequenceAlleles.GetNextPosition(prevInPhasePos), combinations.LastInPhasePosition);

				// Check that the allowed cases appear
				if (constantRegion.ToString() != string.Empty)
					return false;

				SequenceRegion controlRegion = SequenceRegion.CreateRegion(constantRegion, nucleotide.ToString(), RegionType.PositionedConstant, true);

				// Add the dispensations if any
				if (string.IsNullOrEmpty(dispensations) == false) {

					constantRegion = sequence.SubSequence(regionStart, prevInPhasePos);
					regionStart = sequenceAlleles.GetNextPosition(prevInPhasePos);

					if (dispensations.Length > 0)
						AddRegion(SequenceRegion.CreateRegion(constantRegion, dispensations, RegionType.Constant, true));
				}
				AddRegion(controlRegion);

				regionStart = sequenceAlleles.GetNextPosition(combinations.LastInPhasePosition);
				dispensations = string.Empty;

				return true;
			}

			return false;
		}

		/// <summary>
		/// If the state was in phase and regionStart is not past the sequence end, the rest up to
		/// the last in-phase position is one Constant region; otherwise everything from regionStart
		/// to the end becomes one region typed by its polymorphisms.
		/// </summary>
		private void AddLastRegion(Sequence sequence, AlleleCombinations combinations, SequencePosition regionStart, bool dispensationFinished, string dispensations, bool previousInPhase) {
			if (previousInPhase && regionStart <= sequence.GetLastPosition()) {

				Sequence constantRegion = sequence.SubSequence(regionStart, combinations.LastInPhasePosition);
				AddRegion(SequenceRegion.CreateRegion(constantRegion, dispensations, RegionType.Constant, dispensationFinished));

			} else {

				Sequence lastRegionSequence = sequence.SubSequence(regionStart);

				RegionType regionType = RegionType.OutOfPhaseCompressed;
				bool firstInsertOrDeletion = false;
				// ReliableInDel results only when the remaining sequence holds exactly one
				// polymorphism and it is an InDel or Haplotype; a second polymorphism of any kind,
				// or a first one of another kind, gives OutOfPhaseCompressed, and other
				// subsequences are ignored.
				foreach (SubSequence subSeq in lastRegionSequence.SubSequences) {
					if (subSeq is Polymorphism) {
						if (subSeq is InDel || subSeq is Haplotype) {
							if (firstInsertOrDeletion == false) {
								regionType = RegionType.ReliableInDel;
							} else {
								regionType = RegionType.OutOfPhaseCompressed;
							}
						} else {
							regionType = RegionType.OutOfPhaseCompressed;
						}
						firstInsertOrDeletion = true;
					}
				}

				AddRegion(SequenceRegion.CreateRegion(lastRegionSequence, dispensations, regionType, dispensationFinished));
			}
		}

		/// <summary>
		/// Every constraint is run; failures are split into errors and warnings by the type of
		/// result they set, with areas collected and duplicate messages dropped. If any errors
		/// exist, warnings are discarded. Warnings alone are also reported through a
		/// ConstraintError and a false return, so false does not imply an error. With no
		/// constraints or no failures, error is null and true is returned.
		/// </summary>
		public bool Validate(out ConstraintError error, params IConstraint<RAS_EXTTheoreticalHistogram>[] constraints) {

			List<SequenceArea> errorAreas = new List<SequenceArea>();
			StringCollection errorMessages = new StringCollection();
			List<SequenceArea> warningAreas = new List<SequenceArea>();
			StringCollection warningMessages = new StringCollection();
			// The same result variable is passed by ref to each constraint in turn.
			ConstraintResult result = default(ConstraintResult);
			foreach (IConstraint<RAS_EXTTheoreticalHistogram> constraint in constraints) {
				if (!constraint.Validate(this, ref result)) {
					if (result is ConstraintError) {
						errorAreas.AddRange(result.Areas);
						if (!errorMessages.Contains(result.ErrorMessage)) {
							errorMessages.Add(result.ErrorMessage);
						}
					} else {
						if (result is ConstraintWarning) {
							warningAreas.AddRange(result.Areas);
							if (!warningMessages.Contains(result.ErrorMessage)) {
								warningMessages.Add(result.ErrorMessage);
							}
						}
					}
				}
			}

			// Areas come out in SequenceAreaComparer order regardless of the order of the
			// constraints.
			errorAreas.Sort(new SequenceAreaComparer());
			warningAreas.Sort(new SequenceAreaComparer());

			if (errorMessages.Count > 0) {
				StringBuilder errorBuilder = new StringBuilder();
				errorBuilder.Append(errorMessages[0]);
				// Messages are joined with Environment.NewLine, so two distinct messages become
				// one string over two lines.
				for (int i = 1; i < errorMessages.Count; i++) {
					errorBuilder.Append(Environment.NewLine + errorMessages[i]);
				}
				error = new ConstraintError(errorBuilder.ToString(), errorAreas);
				return false;
			} else {
				if (warningMessages.Count > 0) {
					StringBuilder warningBuilder = new StringBuilder();
					warningBuilder.Append(warningMessages[0]);
					for (int i = 1; i < warningMessages.Count; i++) {
						warningBuilder.Append(Environment.NewLine + warningMessages[i]);
					}
					error = new ConstraintError(warningBuilder.ToString(), warningAreas);
					return false;
				} else {
					error = null;
					return true;
				}
			}
		}

		/// <summary>
		/// Overload for callers that only need the pass or fail outcome.
		/// </summary>
		public bool Validate(params IConstraint<RAS_EXTTheoreticalHistogram>[] constraints) {
			ConstraintError error;
			return Validate(out error, constraints);
		}
		#endregion
	}
}
