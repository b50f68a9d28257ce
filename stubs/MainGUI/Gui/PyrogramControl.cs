// Stand-in for the host (not the real host): a plain pyrogram plot. It draws the trace against
// time, the baseline, the reagent letters at their moments, each nucleotide dispensation's peak
// height, optional histogram bars and the shading of the variable regions.
using System;
using System.Drawing;
using System.Linq;

namespace Sellezo.MelvaRio.Gui.UserControls.PyroPlot
{
    public class PyrogramControl : PyroChartControl
    {
        private int[] timestamps, peakIndices, baseLineMoments, reagentMoments, histogramMoments;
        private double[] intensities, baseLineOffsets, peakHeights;
        private decimal[] histogramHeights;
        private string reagents;

        public ChartLayer Pyrogram { get; } = new ChartLayer();
        public ChartLayer Histogram { get; } = new ChartLayer();
        public bool ShowHistograms { get; set; }

        public PyrogramControl()
        {
            Clear();
        }

        public override void Clear()
        {
            base.Clear();
            timestamps = peakIndices = baseLineMoments = reagentMoments = histogramMoments = new int[0];
            intensities = baseLineOffsets = peakHeights = new double[0];
            histogramHeights = new decimal[0];
            reagents = "";
            ShowHistograms = false;
        }

        /// <summary>The trace; peakIndices gives the sample at each nucleotide dispensation.</summary>
        public void SetIntensities(int[] timestamps, double[] intensities, int[] peakIndices)
        {
            this.timestamps = timestamps;
            this.intensities = intensities;
            this.peakIndices = peakIndices;
        }

        /// <summary>Baseline at the moment of each nucleotide dispensation.</summary>
        public void SetBaseLine(int[] moments, double[] offsets)
        {
            baseLineMoments = moments;
            baseLineOffsets = offsets;
        }

        /// <summary>The letter of each dispensation at its moment.</summary>
        public void SetReagents(int[] moments, string reagents)
        {
            reagentMoments = moments;
            this.reagents = reagents;
        }

        /// <summary>Peak height of each nucleotide dispensation.</summary>
        public void SetPeakHeights(double[] peakHeights)
        {
            this.peakHeights = peakHeights;
        }

        /// <summary>Bars of the given heights above the baseline at the given moments.</summary>
        public void SetHistograms(int[] moments, decimal[] heights)
        {
            histogramMoments = moments;
            histogramHeights = heights;
        }

        protected override void Draw(Graphics graphics, RectangleF area, Font font)
        {
            if (timestamps.Length == 0 || intensities.Length == 0)
                return;
            double xMin = timestamps.Min(), xMax = timestamps.Max();
            double yMin = Math.Min(0, intensities.Min()), yMax = intensities.Max();
            if (ShowHistograms)
                for (int i = 0; i < histogramMoments.Length; i++)
                    yMax = Math.Max(yMax, baseLineOffsets[i] + (double)histogramHeights[i]);
            yMax += (yMax - yMin) * 0.1 + 1;
            Func<double, float> toX = x => Scale(x, xMin, xMax, area.Left, area.Right);
            Func<double, float> toY = y => Scale(y, yMin, yMax, area.Bottom, area.Top);

            DrawRegions(graphics, area, i => baseLineMoments[i], i => i + 1 < baseLineMoments.Length ? baseLineMoments[i + 1] : xMax, toX);

            if (ShowHistograms)
            {
                using (Brush brush = Histogram.CreateBrush(BackColor))
                using (Pen pen = new Pen(Histogram.Color))
                {
                    for (int i = 0; i < histogramMoments.Length; i++)
                    {
                        float left = toX(Histogram.BarLeft(histogramMoments[i])), right = toX(Histogram.BarLeft(histogramMoments[i]) + Histogram.Width);
                        float top = toY(baseLineOffsets[i] + (double)histogramHeights[i]), bottom = toY(baseLineOffsets[i]);
                        if (bottom - top > 0)
                        {
                            graphics.FillRectangle(brush, left, top, right - left, bottom - top);
                            graphics.DrawRectangle(pen, left, top, right - left, bottom - top);
                        }
                    }
                }
            }

            if (baseLineMoments.Length > 1)
                graphics.DrawLines(Pens.Gray, baseLineMoments.Select((moment, i) => new PointF(toX(moment), toY(baseLineOffsets[i]))).ToArray());

            int n = Math.Min(timestamps.Length, intensities.Length);
            if (n > 1)
            {
                using (Pen pen = new Pen(Pyrogram.Color, 1.5f))
                    graphics.DrawLines(pen, Enumerable.Range(0, n).Select(i => new PointF(toX(timestamps[i]), toY(intensities[i]))).ToArray());
            }

            for (int i = 0; i < peakIndices.Length; i++)
            {
                if (peakIndices[i] < n)
                    graphics.DrawString(peakHeights[i].ToString("0"), font, Brushes.DimGray, toX(timestamps[peakIndices[i]]), area.Top);
            }

            for (int i = 0; i < reagents.Length; i++)
                graphics.DrawString(reagents[i].ToString(), font, Brushes.Black, toX(reagentMoments[i]) - font.Size / 2, area.Bottom + 1);
        }
    }
}
