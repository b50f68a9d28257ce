// Stand-in for the host (not the real host): the base of the host's plot controls. It draws the
// data it is given with System.Drawing into a PNG (GetImageStream).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Sellezo.MelvaRio.PlugIns.AnalysisStepInterfaces;

namespace Sellezo.MelvaRio.Gui.UserControls
{
    /// <summary>How one layer of a chart is drawn.</summary>
    public class ChartLayer
    {
        public Color Color { get; set; } = Color.Black;
        /// <summary>Bar width in x units.</summary>
        public float Width { get; set; } = 1f;
        /// <summary>Bars are centred on their x value (the only alignment the report uses).</summary>
        public PyroChartControl.Alignment BarAlignment { get; set; }
        /// <summary>Bars are hatched in this style; null fills them.</summary>
        public HatchStyle? HatchStyle { get; set; }
        /// <summary>The report draws its bars opaque (false).</summary>
        public bool Transparent { get; set; }

        internal Brush CreateBrush(Color background)
        {
            return HatchStyle.HasValue ? (Brush)new HatchBrush(HatchStyle.Value, Color, background) : new SolidBrush(Color);
        }

        /// <summary>Left edge of a bar at x.</summary>
        internal float BarLeft(double x)
        {
            return (float)(x - Width / 2);
        }
    }

    public abstract class PyroChartControl : UserControl
    {
        public enum Alignment { Center }

        private DispensationRegionType[] regionTypes;
        private int[] regionNumbers;

        /// <summary>The report gives no title.</summary>
        public string Title { get; set; }
        /// <summary>Shading of the out-of-phase (variable) regions.</summary>
        public ChartLayer VariableRegionPlot { get; } = new ChartLayer();

        /// <summary>Region type and region number of each nucleotide dispensation.</summary>
        public void SetRegions(DispensationRegionType[] types, int[] numbers)
        {
            regionTypes = types;
            regionNumbers = numbers;
        }

        public virtual void Clear()
        {
            SetRegions(new DispensationRegionType[0], new int[0]);
        }

        /// <summary>The chart drawn at the given size, as a PNG.</summary>
        public MemoryStream GetImageStream(int width, int height)
        {
            MemoryStream stream = new MemoryStream();
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    Render(graphics, new Rectangle(0, 0, width, height));
                bitmap.Save(stream, ImageFormat.Png);
            }
            stream.Position = 0;
            return stream;
        }

        private void Render(Graphics graphics, Rectangle bounds)
        {
            graphics.Clear(BackColor);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (Font font = new Font(FontFamily.GenericSansSerif, bounds.Height / 16f, GraphicsUnit.Pixel))
            {
                float textHeight = font.GetHeight(graphics);
                RectangleF area = RectangleF.FromLTRB(bounds.Left + Margin.Left + textHeight, bounds.Top + Margin.Top + textHeight,
                    bounds.Right - Margin.Right - textHeight, bounds.Bottom - Margin.Bottom - 1.5f * textHeight);
                Draw(graphics, area, font);
                graphics.DrawRectangle(Pens.Gray, area.X, area.Y, area.Width, area.Height);
            }
        }

        /// <summary>Draws the data into area; labels go below it.</summary>
        protected abstract void Draw(Graphics graphics, RectangleF area, Font font);

        /// <summary>Shades the out-of-phase dispensations; a thin line marks where the region number changes.</summary>
        protected void DrawRegions(Graphics graphics, RectangleF area, Func<int, double> windowStart, Func<int, double> windowEnd, Func<double, float> toX)
        {
            using (Brush brush = new SolidBrush(VariableRegionPlot.Color))
            {
                for (int i = 0; i < regionTypes.Length; i++)
                {
                    float left = Math.Max(area.Left, toX(windowStart(i)));
                    float right = Math.Min(area.Right, toX(windowEnd(i)));
                    if (right <= left)
                        continue;
                    if (regionTypes[i] == DispensationRegionType.OutOfPhase)
                        graphics.FillRectangle(brush, left, area.Top, right - left, area.Height);
                    if (i > 0 && regionNumbers[i] != regionNumbers[i - 1])
                        graphics.DrawLine(Pens.LightGray, left, area.Top, left, area.Bottom);
                }
            }
        }

        /// <summary>Maps v in [min, max] onto [low, high].</summary>
        protected static float Scale(double v, double min, double max, float low, float high)
        {
            return max > min ? (float)(low + (v - min) / (max - min) * (high - low)) : low;
        }
    }
}
