using System;
using System.Collections.Generic;
using System.Text;
using Sellezo.MelvaRio.Analysis.Structures;
using System.Collections.Specialized;

namespace Sellezo.MelvaRio.PlugIns.Analysis.Structures {
	[Serializable()]
	public class RAS_EXTTheoreticalHistogram : TheoreticalHistogram, ICloneable, IConstrainable<IConstraint<RAS_EXTTheoreticalHistogram>> {

		#region Member Variables

		private const int m_maxNrOfOutOfPhaseAlleles = 32;
		private char? m_bisulfiteControl = null;

		protected List<IConstraint<RAS_EXTTheoreticalHistogram>> m_constraints = new List<IConstraint<RAS_EXTTheoreticalHistogram>>();

		#endregion

		#region Constructors

		public RAS_EXTTheoreticalHistogram() : base() {
		}

		public RAS_EXTTheoreticalHistogram(string sequenceToAnalyze, string dispensationOrder)
			: this(new Sequence(sequenceToAnalyze), dispensationOrder) {
		}

		public RAS_EXTTheoreticalHistogram(Sequence sequenceToAnalyze, string dispensationOrder) {
			string pslDispOrder, refDispOrder;
			MelvaRio.Utils.AnalysisUtils.ConvertDispensationOrders(dispensationOrder, out refDispOrder, out pslDispOrder);
			SetTheoreticalHistogram(sequenceToAnalyze, refDispOrder);
		}

		public RAS_EXTTheoreticalHistogram(string sequenceToAnalyze, string dispensationOrder, char? bisulfiteControl)
			: this(new Sequence(sequenceToAnalyze), dispensationOrder, bisulfiteControl) {
		}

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
		private void SetTheoreticalHistogram(Sequence sequenceToAnalyze, string dispensationOrder) {

			// Add a null region in the start for the insertion in the while loop to be consistent
			Sequence tmp_sequenceToAnalyze = (Sequence)sequenceToAnalyze.Clone();
			tmp_sequenceToAnalyze.SubSequences.Insert(0, new ConservedSequence(""));
			AlleleCombinations combinations = new AlleleCombinations(tmp_sequenceToAnalyze);
			combinations.MaxNrOfOutOfPhaseAlleles = m_maxNrOfOutOfPhaseAlleles;

			SequencePosition regionStart = new SequencePosition(1, 0);

			Sequence tmp_sequenceToAnalyzeAlleles = (Sequence)tmp_sequenceToAnalyze.Clone();
			tmp_sequenceToAnalyzeAlleles.SetRepresentationMode(RepresentationMode.Alleles);

			SequencePosition prevInPhasePos = null;
			bool dispensationFinished = false;

			try {

				if (tmp_sequenceToAnalyze.Count > 0) {

					string dispensations = string.Empty;
					bool previousInPhase2 = true;

					bool handled;
					char nucleotide;
					bool inPhase;
					foreach (char nucleotide_loopVariable in dispensationOrder) {
						nucleotide = nucleotide_loopVariable;
						handled = false;

						prevInPhasePos = combinations.LastInPhasePosition;

						dispensationFinished = combinations.Dispensate(nucleotide, out inPhase);

						combinations.Compress();

						if (combinations.IsInPhase == false && previousInPhase2 != false) {

							// Save chain of constant sequence
							regionStart = SaveConstantRegion(tmp_sequenceToAnalyze, combinations, tmp_sequenceToAnalyzeAlleles, dispensations, regionStart, combinations.LastInPhasePosition);
							dispensations = string.Empty;
							previousInPhase2 = combinations.IsInPhase;

							combinations.SetInPhaseStatus(inPhase);
							combinations.Compress();

						} else if (inPhase) {
							if (previousInPhase2 && combinations.IsInPhase) {

								// Save chain of non constant sequence
								regionStart = SaveConstantRegion(tmp_sequenceToAnalyze, combinations, tmp_sequenceToAnalyzeAlleles, dispensations, regionStart, prevInPhasePos);
								regionStart = SaveOutOfPhaseRegion(tmp_sequenceToAnalyze, combinations, regionStart, tmp_sequenceToAnalyzeAlleles, combinations.LastOutOfPhaseRegionType, dispensationFinished, nucleotide.ToString());
								dispensations = string.Empty;
								previousInPhase2 = combinations.IsInPhase;

								combinations.SetInPhaseStatus(inPhase);
								combinations.Compress();

								handled = true;
							}
						}

						// Add bisulfite control if any
						handled |= SetConversionControls(tmp_sequenceToAnalyze, combinations, ref regionStart, tmp_sequenceToAnalyzeAlleles, prevInPhasePos, ref dispensations, previousInPhase2, nucleotide);
						if (!handled)
							dispensations += nucleotide.ToString();

						// Check this dispensation does not out of phase 
						if (combinations.IsInPhase && previousInPhase2 == false) {
							regionStart = SaveOutOfPhaseRegion(tmp_sequenceToAnalyze, combinations, regionStart, tmp_sequenceToAnalyzeAlleles, combinations.LastOutOfPhaseRegionType, dispensationFinished, dispensations);
							dispensations = string.Empty;
						}

						// Save this phase char for check with next dispensations
						previousInPhase2 = combinations.IsInPhase;

						SequencePosition nextPos = tmp_sequenceToAnalyzeAlleles.GetNextPosition(combinations.LastInPhasePosition);

						if (regionStart != null && nextPos == null) {
							AddLastRegion(tmp_sequenceToAnalyze, combinations, regionStart, dispensationFinished, dispensations, previousInPhase2);
							regionStart = tmp_sequenceToAnalyzeAlleles.GetNextPosition(combinations.LastInPhasePosition);
							dispensations = string.Empty;
						}
					}

					if (dispensations.Length > 0) {
						AddLastRegion(tmp_sequenceToAnalyze, combinations, regionStart, dispensationFinished, dispensations, previousInPhase2);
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

		private SequencePosition SaveOutOfPhaseRegion(Sequence tmp_sequenceToAnalyze, AlleleCombinations combinations, SequencePosition regionStart, Sequence tmp_sequenceToAnalyzeAlleles, RegionType regionType, bool dispensationFinished, string dispensations) {

			SequencePosition retVal = (SequencePosition)regionStart.Clone();

			Sequence constantRegion = tmp_sequenceToAnalyze.SubSequence(regionStart, combinations.LastInPhasePosition);
			retVal = tmp_sequenceToAnalyzeAlleles.GetNextPosition(combinations.LastInPhasePosition);

			// Add the dispensations if any
			if (dispensations.Length > 0)
				AddRegion(SequenceRegion.CreateRegion(constantRegion, dispensations, regionType, dispensationFinished));

			return retVal;
		}

		private SequencePosition SaveConstantRegion(Sequence tmp_sequenceToAnalyze, AlleleCombinations combinations, Sequence tmp_sequenceToAnalyzeAlleles, string dispensations, SequencePosition regionStart, SequencePosition regionEnd) {
			Sequence constantRegion;
			SequencePosition retValue = (SequencePosition)regionStart.Clone();

			if (string.IsNullOrEmpty(dispensations) == false) {

				constantRegion = tmp_sequenceToAnalyze.SubSequence(regionStart, regionEnd);
				retValue = tmp_sequenceToAnalyzeAlleles.GetNextPosition(regionEnd);

				if (dispensations.Length > 0)
					AddRegion(SequenceRegion.CreateRegion(constantRegion, dispensations, RegionType.Constant, true));
			}

			return retValue;
		}

		private bool SetConversionControls(Sequence tmp_sequenceToAnalyze, AlleleCombinations combinations, ref SequencePosition regionStart, Sequence tmp_sequenceToAnalyzeAlleles, SequencePosition prevInPhasePos, ref string dispensations, bool previousInPhase, char nucleotide) {

			// Check input parameter is correct and if no don't have control
			if (m_bisulfiteControl == null)
				return false;

			// Add bisulfite control if any
			if (combinations.IsInPhase && previousInPhase == true && nucleotide == m_bisulfiteControl) {

				Sequence constantRegion = tmp_sequenceToAnalyze.SubSequence(tmp_sequenceToAnalyzeAlleles.GetNextPosition(prevInPhasePos), combinations.LastInPhasePosition);

				// Check that the allowed cases appear
				if (constantRegion.ToString() != string.Empty)
					return false;

				SequenceRegion controlRegion = SequenceRegion.CreateRegion(constantRegion, nucleotide.ToString(), RegionType.PositionedConstant, true);

				// Add the dispensations if any
				if (string.IsNullOrEmpty(dispensations) == false) {

					constantRegion = tmp_sequenceToAnalyze.SubSequence(regionStart, prevInPhasePos);
					regionStart = tmp_sequenceToAnalyzeAlleles.GetNextPosition(prevInPhasePos);

					if (dispensations.Length > 0)
						AddRegion(SequenceRegion.CreateRegion(constantRegion, dispensations, RegionType.Constant, true));
				}
				AddRegion(controlRegion);

				regionStart = tmp_sequenceToAnalyzeAlleles.GetNextPosition(combinations.LastInPhasePosition);
				dispensations = string.Empty;

				return true;
			}

			return false;
		}

		private void AddLastRegion(Sequence tmp_sequenceToAnalyze, AlleleCombinations combinations, SequencePosition regionStart, bool dispensationFinished, string dispensations, bool previousInPhase) {
			if (previousInPhase && regionStart <= tmp_sequenceToAnalyze.GetLastPosition()) {

				Sequence constantRegion = tmp_sequenceToAnalyze.SubSequence(regionStart, combinations.LastInPhasePosition);
				AddRegion(SequenceRegion.CreateRegion(constantRegion, dispensations, RegionType.Constant, dispensationFinished));

			} else {

				Sequence tmp_SequenceToAnalyze = tmp_sequenceToAnalyze.SubSequence(regionStart);

				RegionType regionType = RegionType.OutOfPhaseCompressed;
				bool firstInsertOrDeletion = false;
				foreach (SubSequence subSeq in tmp_SequenceToAnalyze.SubSequences) {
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

				AddRegion(SequenceRegion.CreateRegion(tmp_SequenceToAnalyze, dispensations, regionType, dispensationFinished));
			}
		}

		public bool Validate(out ConstraintError error, params IConstraint<RAS_EXTTheoreticalHistogram>[] constraints) {

			List<SequenceArea> errorAreas = new List<SequenceArea>();
			StringCollection errorMessages = new StringCollection();
			List<SequenceArea> warningAreas = new List<SequenceArea>();
			StringCollection warningMessages = new StringCollection();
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

			errorAreas.Sort(new SequenceAreaComparer());
			warningAreas.Sort(new SequenceAreaComparer());

			if (errorMessages.Count > 0) {
				StringBuilder builder1 = new StringBuilder();
				builder1.Append(errorMessages[0]);
				for (int i = 1; i < errorMessages.Count; i++) {
					builder1.Append(Environment.NewLine + errorMessages[i]);
				}
				error = new ConstraintError(builder1.ToString(), errorAreas);
				return false;
			} else {
				if (warningMessages.Count > 0) {
					StringBuilder builder2 = new StringBuilder();
					builder2.Append(warningMessages[0]);
					for (int i = 1; i < warningMessages.Count; i++) {
						builder2.Append(Environment.NewLine + warningMessages[i]);
					}
					error = new ConstraintError(builder2.ToString(), warningAreas);
					return false;
				} else {
					error = null;
					return true;
				}
			}
		}

		public bool Validate(params IConstraint<RAS_EXTTheoreticalHistogram>[] constraints) {
			ConstraintError error;
			return Validate(out error, constraints);
		}
		#endregion
	}
}
