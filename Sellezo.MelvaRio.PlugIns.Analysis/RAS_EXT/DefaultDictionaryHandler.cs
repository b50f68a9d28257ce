using System.Collections;
using System.Collections.Generic;
using Sellezo.MelvaRio.Utils;
using System.Globalization;

namespace Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT
{
    public class DefaultDictionaryHandler
    {
        #region Public methods

        /// <summary>
        /// Retreives the configured lod values, including descriptions.
        /// </summary>
        /// <param name="defaultLOD">
        /// A dictionary including default values.
        /// </param>
        /// <param name="configLodValues">
        /// The configured lod values.
        /// The values must be formatted in a numeric way using an invariant culture.
        /// </param>
        /// <returns>
        /// The update LOD values with configured values and default descriptions.
        /// </returns>
        public static Dictionary<string, LOD> GetLodValues(Dictionary<string, LOD> defaultLOD, System.Collections.IDictionary configLodValues)
        {
            if (configLodValues != null && defaultLOD != null)
            {
                Dictionary<string, LOD> lod = new Dictionary<string, LOD>();

                string mutationName;
                decimal value;

                foreach (DictionaryEntry entry in configLodValues)
                {
                    mutationName = entry.Key.ToString();
                    value = decimal.Parse(entry.Value.ToString(), CultureInfo.InvariantCulture);

                    if (defaultLOD.ContainsKey(mutationName))
                    {
                        lod.Add(mutationName, new LOD(value, defaultLOD[mutationName].Description));
                    }
                    else
                    {
                        lod.Add(mutationName, new LOD(value));
                    }
                }

                return lod;
            }
            else
            {
                return defaultLOD;
            }
        }

        /// <summary>
        /// Retreives the configured polyindex values.
        /// </summary>
        /// <param name="defaultPolyIndexes">
        /// A dictionary including default values.
        /// </param>
        /// <param name="configPolyIndexes">
        /// The configured poly indexes.
        /// The values must be formattable as integers.
        /// </param>
        /// <returns>
        /// An updated dictionary of polyindexes.
        /// </returns>
        public static Dictionary<string, int> GetPolyIndexes(Dictionary<string, int> defaultPolyIndexes, System.Collections.IDictionary configPolyIndexes)
        {
            if (configPolyIndexes != null && defaultPolyIndexes != null)
            {
                Dictionary<string, int> polyIndexes = new Dictionary<string, int>();

                string mutationName;
                int polyIndex;

                foreach (DictionaryEntry entry in configPolyIndexes)
                {
                    mutationName = entry.Key.ToString();
                    polyIndex = int.Parse(entry.Value.ToString());

                    polyIndexes.Add(mutationName, polyIndex);
                }

                return polyIndexes;
            }
            else
            {
                return defaultPolyIndexes;
            }
        }

        public static Dictionary<string, string> GetConfigValues(Dictionary<string, string> defaultValues, System.Collections.IDictionary configValues)
        {
            if (configValues != null && defaultValues != null)
            {
                Dictionary<string, string> values = new Dictionary<string, string>();

                string mutationName, configValue;

                foreach (DictionaryEntry entry in configValues)
                {
                    mutationName = entry.Key.ToString();
                    configValue = entry.Value.ToString();

                    values.Add(mutationName, configValue);
                }

                return values;
            }
            else
            {
                return defaultValues;
            }
        }

        /// <summary>
        /// Retrieves the configured ReferencePeak values.
        /// </summary>
        /// <param name="defaultRefPeaks">
        /// A dictionary including default values.
        /// </param>
        /// <param name="configReferencePeakValues">
        /// The configured reference peak values.
        /// The values must be formatted as an ArrayAsString object, using invariant culture.
        /// </param>
        /// <returns>
        /// The updated dictionary of referencepeaks.
        /// </returns>
        public static Dictionary<string, bool[]> GetReferencePeakValues(Dictionary<string, bool[]> defaultRefPeaks, System.Collections.IDictionary configReferencePeakValues)
        {
            if (configReferencePeakValues != null && defaultRefPeaks != null)
            {
                Dictionary<string, bool[]> referencePeaks = new Dictionary<string, bool[]>();

                string mutationName; string boolArrayStr; bool[] boolArr;

                foreach (DictionaryEntry entry in configReferencePeakValues)
                {
                    mutationName = entry.Key.ToString();
                    boolArrayStr = entry.Value.ToString();

                    boolArr = ArrayAsString.ToBooleans(boolArrayStr);
                    referencePeaks.Add(mutationName, boolArr);
                }

                return referencePeaks;
            }
            else
            {
                return defaultRefPeaks;
            }
        }
        #endregion
    }
}
