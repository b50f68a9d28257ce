// Stand-in for the host (not the real host): a plain histogram plot. It draws one bar per
// dispensation (solid up to the lowest, lighter up to the highest expected peak), the
// non-specific signal subtraction below zero, the dispensation letters and the shading of the
// variable regions.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Sellezo.MelvaRio.Gui.Utils;
using Sellezo.MelvaRio.Utils;

namespace Sellezo.MelvaRio.Gui.UserControls.PyroPlot
{
    public class HistogramControl : PyroChartControl
    {
        private double[] positions;
        private string labels;
        private List<ValuePair<float, float>> peakHeights;
        private float[] subtraction;

        public ChartLayer Histogram { get; } = new ChartLayer();

        public HistogramControl()
        {
            Clear();
        }

        public override void Clear()
        {
            base.Clear();
            positions = new double[0];
            labels = "";
            peakHeights = new List<ValuePair<float, float>>();
            subtraction = new float[0];
        }

        /// <summary>Bars at the x positions, labelled by the letters, up to the highest (Value1) and lowest (Value2) peak.</summary>
        public void SetIntensities(double[] positions, string labels, List<ValuePair<float, float>> peakHeights)
        {
            this.positions = positions;
            this.labels = labels;
            this.peakHeights = peakHeights;
        }

        /// <summary>Signal subtracted at each position (drawn below zero).</summary>
        public void SetNonSpecificSignalSubstraction(float[] values)
        {
            subtraction = values;
        }

        protected override void Draw(Graphics graphics, RectangleF area, Font font)
        {
            double xMin = positions.Min() - 0.5, xMax = positions.Max() + 0.5;
            double yMin = Math.Min(0, subtraction.DefaultIfEmpty(0).Min());
            double yMax = Math.Max(1, peakHeights.Max(p => p.Value1)) * 1.1;
            Func<double, float> toX = x => Scale(x, xMin, xMax, area.Left, area.Right);
            Func<double, float> toY = y => Scale(y, yMin, yMax, area.Bottom, area.Top);

            DrawRegions(graphics, area, i => positions[i] - 0.5, i => positions[i] + 0.5, toX);

            using (Brush solid = Histogram.CreateBrush(BackColor))
            using (Brush light = new SolidBrush(Colors.GetBrightColor(Histogram.Color, 0.6)))
            using (Pen pen = new Pen(Histogram.Color))
            {
                for (int i = 0; i < positions.Length; i++)
                {
                    float left = toX(Histogram.BarLeft(positions[i])), width = toX(Histogram.BarLeft(positions[i]) + Histogram.Width) - left;
                    float high = peakHeights[i].Value1, low = peakHeights[i].Value2;
                    if (high > low)
                        graphics.FillRectangle(light, left, toY(high), width, toY(low) - toY(high));
                    if (low > 0)
                        graphics.FillRectangle(solid, left, toY(low), width, toY(0) - toY(low));
                    if (i < subtraction.Length && subtraction[i] < 0)
                        graphics.DrawRectangle(pen, left, toY(0), width, toY(subtraction[i]) - toY(0));
                }
            }
            graphics.DrawLine(Pens.Black, area.Left, toY(0), area.Right, toY(0));
            for (int i = 0; i < labels.Length; i++)
                graphics.DrawString(labels[i].ToString(), font, Brushes.Black, toX(positions[i]) - font.Size / 2, area.Bottom + 1);
        }
    }
}
