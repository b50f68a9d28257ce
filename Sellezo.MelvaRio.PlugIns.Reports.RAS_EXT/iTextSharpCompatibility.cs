using System.Drawing.Imaging;
using System.IO;

namespace iTextSharp.text
{
    /// <summary>
    /// The report is written against the iTextSharp whose colour class is Color. The served port it
    /// is built with (iTextSharp.LGPLv2.Core) names that class BaseColor: this is it under the old name.
    /// </summary>
    public class Color : BaseColor
    {
        public Color(int red, int green, int blue)
            : base(red, green, blue)
        {
        }

        public Color(System.Drawing.Color color)
            : base(color)
        {
        }
    }

    /// <summary>
    /// The members of the older iTextSharp that the report calls and the served port names or takes
    /// otherwise: Image.GetInstance of a System.Drawing image (the port takes the image's bytes) and
    /// Chunk.NEWLINE (the port's Chunk.Newline).
    /// </summary>
    public static class iTextSharpCompatibility
    {
        extension(Image)
        {
            public static Image GetInstance(System.Drawing.Image image, ImageFormat format)
            {
                MemoryStream stream = new MemoryStream();
                image.Save(stream, format);
                return Image.GetInstance(stream.ToArray());
            }
        }

        extension(Chunk)
        {
            public static Chunk NEWLINE
            {
                get { return Chunk.Newline; }
            }
        }
    }
}
