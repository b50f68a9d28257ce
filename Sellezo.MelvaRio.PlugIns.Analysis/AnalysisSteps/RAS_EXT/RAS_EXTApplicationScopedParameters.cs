/*
 * Exposes RAS_EXT application-scoped settings through the .NET ApplicationSettingsBase mechanism,
 * read through one lazily created shared instance. Each setting is a read-only property backed by
 * the settings indexer. Its XML default applies when the configuration file gives no value. The
 * settings are two lists of doubles for lower and higher peak error tolerance curves and a single
 * re-analysis limit.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using System.Xml.Serialization;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT
{
    [SettingsGroupName("RAS_EXTApplicationScopedParameters")]
    [SettingsProvider("System.Configuration.LocalFileSettingsProvider")]
    public class RAS_EXTApplicationScopedParameters : ApplicationSettingsBase
    {
        private static RAS_EXTApplicationScopedParameters _value;

        private static object _syncObject = new object();

        public static RAS_EXTApplicationScopedParameters Value
        {
            get
            {
                // Double-checked creation: the outer test skips the lock once the instance exists.
                // The inner test stops a thread that was waiting on the lock from creating a
                // second instance.
                if (_value == null)
                {
                    Monitor.Enter(_syncObject);
                    try
                    {
                        if (_value == null)
                        {
                            _value = new RAS_EXTApplicationScopedParameters();
                        }
                    }
                    finally
                    {
                        Monitor.Exit(_syncObject);
                    }
                }
                return _value;
            }
        }
        
        /// <summary>
        /// The default list holds seven values, the same count as HigherPeakErrorToleranceCurves.
        /// </summary>
        [DefaultSettingValue("<ArrayOfDouble xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><double>0.0</double><double>0.30</double><double>0.45</double><double>0.55</double><double>0.65</double><double>0.74</double><double>150</double></ArrayOfDouble>")]
        [ApplicationScopedSetting()]
        public List<double> LowerPeakErrorToleranceCurves
        {
            get
            {
                // The cast expects a List<double>; the XmlSerializer-style ArrayOfDouble default
                // above deserializes to that type.
                return ((List<double>)(this["LowerPeakErrorToleranceCurves"]));
            }
        }

        [DefaultSettingValue("<ArrayOfDouble xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><double>0.20</double><double>0.30</double><double>0.45</double><double>0.42</double><double>0.42</double><double>0.42</double><double>0.42</double></ArrayOfDouble>")]
        [ApplicationScopedSettingAttribute()]
        public List<double> HigherPeakErrorToleranceCurves
        {
            get
            {
                return ((List<double>)(this["HigherPeakErrorToleranceCurves"]));
            }
        }
       
        /// <summary>
        /// Defaults to 0.03, stored as an XML-serialized double.
        /// </summary>
        [DefaultSettingValue("<double>0.03</double>")]
        [ApplicationScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public double ReAnalyzationLimit
        {
            get
            {
                return ((double)(this["ReAnalyzationLimit"]));
            }
        }
    }
}
