// Stand-in for the host (not the real host): the colours of the host's plots and reports.
using System;
using System.Drawing;

namespace Sellezo.MelvaRio.Gui.Utils
{
    public static class Colors
    {
        public static Color FailedColor { get { return Color.FromArgb(255, 160, 160); } }
        public static Color PyrogramColor { get { return Color.FromArgb(27, 48, 103); } }
        public static Color VariablePositionColor { get { return Color.FromArgb(255, 230, 150); } }
        public static Color OverlaidHistogramColor { get { return Color.FromArgb(150, 150, 150); } }

        /// <summary>Moves each channel of color towards white by factor (0 keeps it, 1 gives white).</summary>
        public static Color GetBrightColor(Color color, double factor)
        {
            return Color.FromArgb(color.A, Brighten(color.R, factor), Brighten(color.G, factor), Brighten(color.B, factor));
        }

        private static int Brighten(int channel, double factor)
        {
            return (int)Math.Round(channel + (255 - channel) * factor);
        }
    }
}
