// Stand-in for the host (not the real host): well names on a plate.
namespace Sellezo.MelvaRio.BusinessLayer.Analysis
{
    public enum PlateFormats
    {
        /// <summary>Wells numbered from 1 row by row over rows of 12: well 1 is A1, well 13 is B1.</summary>
        WellBased
    }

    public static class PlateFormat
    {
        private const int WellsPerRow = 12;

        public static string WellName(PlateFormats format, int wellNr)
        {
            int index = wellNr - 1;
            return (char)('A' + index / WellsPerRow) + (index % WellsPerRow + 1).ToString();
        }
    }
}
