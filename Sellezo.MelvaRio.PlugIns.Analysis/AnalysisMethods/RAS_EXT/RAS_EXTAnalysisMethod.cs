/*
 * Runs the RAS_EXT analysis once for every mutation/sequence pair configured in the assay setup.
 * Run first checks assembly versions and the runtime types of its three arguments, then stamps the
 * method name and version on the caller's result object. PerformAnalysis builds one
 * RAS_EXTAnalysisInData per pair and sends it through PerformSingleAnalysis, which runs a chain of
 * steps: parse sequence, theoretical histogram, baseline, peak characterisation, use of peaks,
 * compensation, scale and drop-off, frequency and quality. Each step runs only when the results it
 * needs are non-null. The per-pair results are named by mutation id and sorted with
 * RAS_EXTAnalysisResultCompareFrequency.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using Sellezo.MelvaRio.Analysis.AnalysisMethods;
using Sellezo.MelvaRio.Analysis.AnalysisMethods.AQAnalysis;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.FrequencyCalculation;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.CompensateTheoreticalHistogram;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.ComputeScaleAndDropOff;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.CreateTheoreticalHistogram;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.DetermineUseOfPeaks;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.MeasureBaseLine;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.PeakCharacterisation;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.ParseSequence;
using Sellezo.MelvaRio.Analysis.IniManipulation;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.Exceptions;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT
{
	/// <summary>
	///  Plug-In to MelvaRio performing the RAS_EXT analysis.
	/// </summary>
	public class RAS_EXTAnalysisMethod : BaseAnalysisMethod, IAnalysisMethod
	{
		/// <summary>
		/// The name comes from the executing assembly. The Version property value is registered as
		/// the required version for six named assemblies, and VerifyAssemblyVersions checks these
		/// at the start of Run.
		/// </summary>
		public RAS_EXTAnalysisMethod(Version requiredVersion)
		{
			m_name = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
			m_version = requiredVersion;
			m_requiredAssemblyVersions.Add("MelvaRioAnalysis", Version);
			m_requiredAssemblyVersions.Add("InitialAnalysisSteps", Version);
			m_requiredAssemblyVersions.Add("GeneralAnalysisSteps", Version);
			m_requiredAssemblyVersions.Add("VariablePositionAnalysisSteps", Version);
			m_requiredAssemblyVersions.Add("AQAnalysisSteps", Version);
			m_requiredAssemblyVersions.Add("AQAnalysisMethod", Version);
		}
		#region IAnalysisMethod Members

		public IAnalysisMethodResult Run(IAnalysisMethodInData analysisMethodInData, IAnalysisMethodParameters analysisMethodParameters, IAnalysisMethodResult analysisMethodResult)
		{
			// The version check runs before the argument type checks, so it is applied even when
			// the arguments are of the wrong type.
			VerifyAssemblyVersions(System.Reflection.Assembly.GetExecutingAssembly().GetReferencedAssemblies());

			// The caller supplies the result object, and it is filled in place. A null argument
			// fails the is test, and GetType then throws NullReferenceException instead of the
			// analysis exception.
			if (!(analysisMethodResult is RAS_EXTAnalysisMethodResult))
			{
				throw new MelvaRioAnalysisException("Wrong in data type (" + analysisMethodResult.GetType().ToString() + ") in RAS_EXTT analysis method");
			}
			if (!(analysisMethodInData is IRAS_EXTAnalysisMethodInData))
			{
				throw new MelvaRioAnalysisException("Wrong in data type (" + analysisMethodInData.GetType().ToString() + ") in RAS_EXT analysis method");
			}
			if (!(analysisMethodParameters is IRAS_EXTAnalysisMethodParameters))
			{
				throw new MelvaRioAnalysisException("Wrong parameter type (" + analysisMethodParameters.GetType().ToString() + ") in RAS_EXT analysis method");
			}
			IRAS_EXTAnalysisMethodInData RAS_EXTAnalysisMethodInData = (IRAS_EXTAnalysisMethodInData) analysisMethodInData;
			IRAS_EXTAnalysisMethodParameters parameters = (IRAS_EXTAnalysisMethodParameters) analysisMethodParameters;
			RAS_EXTAnalysisMethodResult RAS_EXTResult = (RAS_EXTAnalysisMethodResult) analysisMethodResult;
			RAS_EXTResult.AnalysisMethodVersion = Version;
			RAS_EXTResult.AnalysisMethodName = Name;

			// The result's AnalysisResults is replaced with a new list, and the same object is
			// returned.
			RAS_EXTResult.AnalysisResults = PerformAnalysis(RAS_EXTAnalysisMethodInData, parameters);
			
			return RAS_EXTResult;
		}

		/// <summary>
		/// Performs the analysis using the AssaySetup in the data and the parameters
		/// </summary>
		private List<IRAS_EXTAnalysisResult> PerformAnalysis(IRAS_EXTAnalysisMethodInData RAS_EXTAnalysisMethodInData, IRAS_EXTAnalysisMethodParameters parameters)
		{
			IRAS_EXTAssaySetupProvider assaySetup = RAS_EXTAnalysisMethodInData.AssaySetup;
			List<IRAS_EXTAnalysisResult> analysisResults = new List<IRAS_EXTAnalysisResult>();
			// EvaluateMutationSite reads this flag from the same setup. When it is false, wild
			// type, LoD and mutation id are looked up by sequence and poly index rather than
			// through the ForFullS2a variants.
			assaySetup.UseFullS2a = false;
			string wildType = assaySetup.WildType;

			// An empty configuration returns an empty list, and no sort is done.
			if (assaySetup.MutationsAndSequencesToAnalyze.Count > 0)
			{
				foreach (KeyValuePair<string, string> mutationAndSequence in assaySetup.MutationsAndSequencesToAnalyze)
				{
					Sequence s2a = new Sequence(mutationAndSequence.Value);
					// The key is the mutation id. It also selects the polymorphism index used for
					// this sequence.
					int polyIdx = assaySetup.PolyIndexes[mutationAndSequence.Key];
					IRAS_EXTAnalysisResult frequencyResult = CalculateMutationFrequency(RAS_EXTAnalysisMethodInData, parameters, wildType, assaySetup, mutationAndSequence.Key, s2a, polyIdx);
					// A null result means one of the raw input arrays was empty. That pair is
					// dropped, so the list can be shorter than the configuration.
					if (frequencyResult == null)
					{
						continue;
					}
					// Only a site result that is present and not wild type sets MutationName.
					// Otherwise the name is left unchanged.
					if (frequencyResult.GetMutationSiteResult() != null && frequencyResult.GetMutationSiteResult().Result != MutationSiteResultFlag.WildType)
					{
						frequencyResult.MutationName = frequencyResult.GetMutationSiteResult().MutationId;
					}
					analysisResults.Add(frequencyResult);
				}
				// List.Sort is not stable, so results the comparer treats as equal may end up in
				// any order.
				analysisResults.Sort(new RAS_EXTAnalysisResultCompareFrequency());
			}
			return analysisResults;
		}

		private IRAS_EXTAnalysisResult CalculateMutationFrequency(IRAS_EXTAnalysisMethodInData RAS_EXTAnalysisMethodInData, IRAS_EXTAnalysisMethodParameters parameters, string wildType, IRAS_EXTAssaySetupProvider setup, string mutationId, Sequence s2a, int polyIdx)
		{
			// Copies the intensity, time stamp and dispensation arrays from the method in data,
			// then adds the setup, mutation id, sequence text and poly index that the frequency
			// step needs.
			RAS_EXTAnalysisInData RAS_EXTinData = new RAS_EXTAnalysisInData(RAS_EXTAnalysisMethodInData.Intensities, RAS_EXTAnalysisMethodInData.TimeStamps, RAS_EXTAnalysisMethodInData.DispMoments, RAS_EXTAnalysisMethodInData.DispOrder, setup,  mutationId, s2a.ToString(), polyIdx);
			return PerformSingleAnalysis(RAS_EXTinData, parameters);
		}

		/// <summary>
		/// Gets the minimal sequence of dispensations representing the alternatives of the polymorphis.
		/// </summary>
		protected static string GetNewMinimalSequenceToAnalyze(Sequence s2a, string wildType, out string newWt, out string newMut)
		{
			// Representations before the first Polymorphism go to prefix, and all later
			// non-polymorphic parts go to postfix. The alleles come from the last Polymorphism
			// seen.
			StringBuilder prefix = new StringBuilder(), postfix = new StringBuilder();
			bool isInPrefix = true;
			StringCollection alleles = null;
			foreach (SubSequence subSequence in s2a.SubSequences)
			{
				if (subSequence is Polymorphism)
				{
					alleles = subSequence.Alleles;
					isInPrefix = false;
				}
				else if (isInPrefix)
				{
					prefix.Append(subSequence.Representation);
				}
				else
				{
					postfix.Append(subSequence.Representation);
				}
			}
			string alleleSequence, retStr;
			string currWt = string.Empty;
			string currMut = string.Empty;
			if (alleles != null)
			{
				// Each allele is placed between prefix and postfix. If the wild-type string
				// contains that text, the allele is the wild type; otherwise it is the mutant.
				// With more than two alleles, the last one of each kind wins, and with no
				// polymorphism both stay empty.
				foreach (string allele in alleles)
				{
					alleleSequence = prefix + allele + postfix;
					if (wildType.Contains(alleleSequence))
					{
						currWt = allele;
					}
					else
					{
						currMut = allele;
					}
				}
			}
			StringBuilder prefixX = new StringBuilder(prefix.ToString());
			StringBuilder postfixX = new StringBuilder(postfix.ToString());

			newWt = currWt;
			newMut = currMut;
			// Moves the leading characters that both alleles share into the prefix. For example,
			// wild type "ACGT" and mutant "ACTT" move "AC", which leaves "GT" and "TT".
			for (int i = 0; i < currWt.Length && i < currMut.Length; i++)
			{
				if (currWt[i] != currMut[i])
				{
					break;
				}
				prefixX.Append(currMut[i]);
				newWt = newWt.Remove(0, 1);
				newMut = newMut.Remove(0, 1);
			}
			// The backward loop indexes the alleles as they are after the forward trim. Without
			// this reassignment it would compare characters the forward loop already removed.
			currWt = newWt;
			currMut = newMut;
			// Moves the trailing characters both alleles share into the postfix. Continuing the
			// example, "GT" and "TT" share "T", which leaves "G" and "T" and gives "ACG/TT" when
			// prefix and postfix start empty.
			for (int i = currMut.Length - 1, j = currWt.Length - 1; i >= 0 && j >= 0; i--, j--)
			{
				if (currWt[j] != currMut[i])
				{
					break;
				}
				postfixX.Insert(0, currMut[i]);
				newWt = newWt.Remove(newWt.Length - 1, 1);
				newMut = newMut.Remove(newMut.Length - 1, 1);
			}
			// A difference of one character each way is written as "G/T". Any other length is
			// wrapped in parentheses, as in "(GA)/(T)", and this includes an allele that has
			// become empty.
			if (newWt.Length == 1 && newMut.Length == 1)
			{
				retStr = prefixX + newWt + "/" + newMut + postfixX;
			}
			else
			{
				retStr = prefixX + "(" + newWt + ")" + "/" + "(" + newMut + ")" + postfixX;
			}
			return retStr;
		}

		/// <summary>
		/// A step that returns null quietly skips every later step that needs its result. The
		/// partly filled result is still returned, so callers must check each step result for null.
		/// </summary>
		protected IRAS_EXTAnalysisResult PerformSingleAnalysis(RAS_EXTAnalysisInData inData, IRAS_EXTAnalysisMethodParameters parameters)
		{
			RAS_EXTAnalysisResult analysisResult = new RAS_EXTAnalysisResult();
			if(inData == null)
			{
				throw new ArgumentNullException("inData");
			}
			try
			{
				//No data, no analysis
				if (inData.DispMoments.Length > 0 && inData.DispOrder.Length > 0 && inData.Intensities.Length > 0 && inData.TimeStamps.Length > 0)
				{
					ParseSequenceInData parseSequenceInData = new ParseSequenceInData(inData);
					analysisResult.ParseSequenceAnalysisResult = ParseSequenceAnalysis.Calculate(parseSequenceInData, parameters.ParseSequenceParameters);
					CreateTheoreticalHistogramInData createTheoreticalHistogramInData;
					if (analysisResult.ParseSequenceAnalysisResult != null)
					{
						// Here new input parameters take the parameter parsedS2A created in
						//the Parse sequence analysis step. 
						createTheoreticalHistogramInData = new CreateTheoreticalHistogramInData(inData, analysisResult.ParseSequenceAnalysisResult.ParsedS2A);
						analysisResult.CreateTheoreticalHistogramResult = CreateTheoreticalHistogramAnalysis.Calculate(createTheoreticalHistogramInData, parameters.CreateTheoreticalHistogramParameters);
					}
					MeasureBaseLineInData measureBaseLineInData = new MeasureBaseLineInData(inData);
					// The baseline depends only on the raw data, so it runs even when sequence
					// parsing returned null.
					analysisResult.MeasureBaseLineAnalysisResult = MeasureBaseLineAnalysis.Calculate(measureBaseLineInData, parameters.MeasureBaseLineParameters);
					if (analysisResult.MeasureBaseLineAnalysisResult != null)
					{
						PeakCharacterisationInData peakCharacterisationData = new PeakCharacterisationInData(inData, analysisResult.MeasureBaseLineAnalysisResult);
						analysisResult.PeakCharacterisationAnalysisResult = PeakCharacterisationAnalysis.Calculate(peakCharacterisationData, parameters.PeakCharacterisationParameters);
					}
					if (analysisResult.CreateTheoreticalHistogramResult != null && analysisResult.PeakCharacterisationAnalysisResult != null)
					{
						// Needs both the theoretical histogram and the characterised peaks. It
						// yields the ScalePeaks used for scaling below.
						DetermineUseOfPeaksInData determineUseOfPeaksInData = new DetermineUseOfPeaksInData(analysisResult.CreateTheoreticalHistogramResult.TheoreticalHistogram, analysisResult.PeakCharacterisationAnalysisResult);
						analysisResult.DetermineUseOfPeaksResult = DetermineUseOfPeaksAnalysis.Calculate(determineUseOfPeaksInData, parameters.DetermineUseOfPeaksParameters);
					}
					
					if (analysisResult.CreateTheoreticalHistogramResult != null)
					{
						CompensateTheoreticalHistogramInData compensateTheoreticalHistogramInData = new CompensateTheoreticalHistogramInData(analysisResult.CreateTheoreticalHistogramResult.TheoreticalHistogram);
						// Compensation works on the uncompensated theoretical histogram. It runs
						// whenever that histogram exists, whether or not peak characterisation
						// succeeded.
						analysisResult.CompensateTheoreticalHistogramResult = CompensateTheoreticalHistogramAnalysis.Calculate(compensateTheoreticalHistogramInData, parameters.CompensateTheoreticalHistogramParameters);
					}
					if (analysisResult.CompensateTheoreticalHistogramResult != null && analysisResult.PeakCharacterisationAnalysisResult != null && analysisResult.DetermineUseOfPeaksResult != null)
					{
						ComputeScaleAndDropOffInData computeScaleAndDropOffInData = new ComputeScaleAndDropOffInData(analysisResult.CompensateTheoreticalHistogramResult.CompensatedTheoreticalHistogram, analysisResult.PeakCharacterisationAnalysisResult, analysisResult.DetermineUseOfPeaksResult.ScalePeaks);
						analysisResult.ComputeScaleAndDropOffResult = ComputeScaleAndDropOffAnalysis.Calculate(computeScaleAndDropOffInData, parameters.ComputeScaleAndDropOffParameters);
					}
					if (analysisResult.ComputeScaleAndDropOffResult != null && analysisResult.PeakCharacterisationAnalysisResult != null)
					{
						RAS_EXTCalculateFrequencyInData RAS_EXTCalculateFrequencyInData = new RAS_EXTCalculateFrequencyInData(analysisResult.ComputeScaleAndDropOffResult.CompensatedTheoreticalHistogram,analysisResult.PeakCharacterisationAnalysisResult, inData.SequenceToAnalyze, inData.PolyIdx, inData.MutationId, inData.AssaySetup);
						analysisResult.RAS_EXTCalculateFrequencyResult = RAS_EXTCalculateFrequencyAnalysis.Calculate(RAS_EXTCalculateFrequencyInData, parameters.RAS_EXTCalculateFrequencyParameters);
						// The same object is stored under both properties. Code that reads
						// FrequencyCalculationResult, such as GetMutationSiteResult, can then cast
						// it back to the RAS_EXT type and read MutationSiteIdx.
						analysisResult.FrequencyCalculationResult = analysisResult.RAS_EXTCalculateFrequencyResult;
					}
					if (analysisResult.FrequencyCalculationResult != null && analysisResult.MeasureBaseLineAnalysisResult != null && analysisResult.PeakCharacterisationAnalysisResult != null && analysisResult.ComputeScaleAndDropOffResult != null && analysisResult.DetermineUseOfPeaksResult != null)
					{
						// Quality uses the histogram carried by the frequency result, not the one
						// from the create step, together with the mutation site index found by the
						// frequency step.
						RAS_EXTCalculateQualityInData RAS_EXTCalculateQualityInData = new RAS_EXTCalculateQualityInData(inData, analysisResult.FrequencyCalculationResult.TheoreticalHistogram, analysisResult.MeasureBaseLineAnalysisResult, analysisResult.PeakCharacterisationAnalysisResult, analysisResult.ComputeScaleAndDropOffResult, analysisResult.DetermineUseOfPeaksResult, inData.AssaySetup, analysisResult.RAS_EXTCalculateFrequencyResult.MutationSiteIdx);
						analysisResult.CalculateQualityResult = RAS_EXTCalculateQualityAnalysis.Calculate(RAS_EXTCalculateQualityInData, parameters.RAS_EXTCalculateQualityParameters);
					}
				}
				else
				{
					// PerformAnalysis skips this null, so a pair with no data produces no entry.
					return null;
				}
			}
			catch (MelvaRioException ex)
			{
				// Only MelvaRioException is caught and recorded on the partial result; any other
				// exception type propagates to the caller.
				HandleAnalysisException(analysisResult, ex);
			}
			return analysisResult;
		}
		#endregion

		#region IAnalysisMethod Members


		/// <summary>
		/// The explicit interface property forwards to the inherited Version.
		/// </summary>
		Version IAnalysisMethod.Version
		{
			get { return Version; }
		}

        #endregion
	}
}
