// Stand-in for the host's analysis library (not the real host): the analysis method plug-in contract
// and the base that checks the library versions a method needs.
using System;
using System.Collections.Generic;
using System.Reflection;
using Sellezo.MelvaRio.Exceptions;

namespace Sellezo.MelvaRio.Analysis.AnalysisMethods
{
    public interface IAnalysisMethodInData
    {
    }

    public interface IAnalysisMethodParameters
    {
        string RunName { get; }
        int WellNr { get; }
    }

    public interface IAnalysisMethodResult
    {
        /// <summary>The exception that stopped the analysis, if any.</summary>
        MelvaRioException AnalysisException { get; set; }
    }

    public interface IAnalysisMethod
    {
        Version Version { get; }
        IAnalysisMethodResult Run(IAnalysisMethodInData analysisMethodInData, IAnalysisMethodParameters analysisMethodParameters, IAnalysisMethodResult analysisMethodResult);
    }

    public abstract class BaseAnalysisMethod
    {
        protected string m_name;
        protected Version m_version;
        /// <summary>Assembly name to the version the method needs.</summary>
        protected Dictionary<string, Version> m_requiredAssemblyVersions = new Dictionary<string, Version>();

        public string Name
        {
            get { return m_name; }
        }

        public Version Version
        {
            get { return m_version; }
        }

        /// <summary>
        /// Refuses when an assembly named in m_requiredAssemblyVersions differs from the version
        /// required in major, minor or build.
        /// </summary>
        protected void VerifyAssemblyVersions(AssemblyName[] assemblies)
        {
            foreach (AssemblyName assembly in assemblies)
            {
                Version required;
                if (m_requiredAssemblyVersions.TryGetValue(assembly.Name, out required) && required != null &&
                    (assembly.Version.Major != required.Major || assembly.Version.Minor != required.Minor || assembly.Version.Build != required.Build))
                {
                    throw new MelvaRioAnalysisException(string.Format("{0} needs {1} version {2}, found version {3}", m_name, assembly.Name, required.ToString(3), assembly.Version.ToString(3)));
                }
            }
        }

        /// <summary>Keeps the exception that stopped the analysis on the result.</summary>
        protected void HandleAnalysisException(IAnalysisMethodResult result, MelvaRioException exception)
        {
            result.AnalysisException = exception;
        }
    }

    /// <summary>The raw data of one well.</summary>
    public class AnalysisInData : IAnalysisMethodInData, IRunDataProvider
    {
        public AnalysisInData(double[] intensities, int[] timeStamps, int[] dispMoments, string dispOrder)
        {
            Intensities = intensities;
            TimeStamps = timeStamps;
            DispMoments = dispMoments;
            DispOrder = dispOrder;
        }

        public double[] Intensities { get; private set; }
        public int[] TimeStamps { get; private set; }
        public int[] DispMoments { get; private set; }
        public string DispOrder { get; private set; }
    }

    /// <summary>The raw data of one well with the sequence to analyze.</summary>
    public class VarablePositionAnalysisMethodInData : AnalysisInData
    {
        public VarablePositionAnalysisMethodInData(double[] intensities, int[] timeStamps, int[] dispMoments, string dispOrder, string sequenceToAnalyze)
            : base(intensities, timeStamps, dispMoments, dispOrder)
        {
            SequenceToAnalyze = sequenceToAnalyze;
        }

        public string SequenceToAnalyze { get; private set; }
    }
}
