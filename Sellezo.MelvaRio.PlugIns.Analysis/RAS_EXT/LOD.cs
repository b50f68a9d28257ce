using System.Globalization;

namespace Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT
{
    /// <summary>
    /// The limit of detection of a mutation: a fraction (0.04 is 4 %) and the text that describes it.
    /// A negative value is the default LOD, used where no limit is known for the mutation.
    /// </summary>
    public class LOD
    {
        #region Member Variables

        private string m_description;

        #endregion

        #region Constructors

        public LOD(decimal lodValue)
            : this(lodValue, null)
        {
        }

        public LOD(decimal lodValue, string description)
        {
            LodValue = lodValue;
            m_description = description;
        }

        #endregion

        #region Properties

        public decimal LodValue { get; private set; }

        /// <summary>
        /// The description given, else the value in % units, e.g. "4.0 % units".
        /// </summary>
        public string Description
        {
            get
            {
                if (m_description != null)
                {
                    return m_description;
                }
                return (LodValue * 100).ToString("0.0##", CultureInfo.InvariantCulture) + " % units";
            }
        }

        public bool IsDefaultLOD
        {
            get { return LodValue < 0; }
        }

        #endregion
    }
}
