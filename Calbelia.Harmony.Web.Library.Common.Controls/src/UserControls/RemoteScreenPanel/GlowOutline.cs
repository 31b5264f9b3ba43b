using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RemoteScreenPanel
{
    /// <summary>
    /// Renders an element into a single-colour copy of its shape; callers place Outline behind the
    /// element so the blurred copy reads as a glow.
    /// </summary>
    public class GlowOutline
    {
        #region OBJECT PROPERTIES

        FrameworkElement source = null;
        public Image Outline = null;
        public Color BackgroundColor = Colors.Black;
        public double BlurRadius = 5.0;

        #endregion

        #region INIT

        /// <summary>
        /// INIT OBJECTS AND DEFAULTS
        /// </summary>
        public GlowOutline()
        {
            Outline = new Image();
            Outline.Stretch = Stretch.None;
            BackgroundColor = Colors.Black;
        }

        #endregion

        /// <summary>
        /// UPDATE THE SOURCE
        /// </summary>
        public FrameworkElement Source
        {
            get
            {
                return source;
            }
            set
            {
                // The source must already be laid out; its ActualWidth and ActualHeight size the
                // outline, and a null value fails at the size lines below.
                this.source = value;

                // MAKE BLURRED TEXT OBJECT, REPLACE THE TEXT SOURCE
                WriteableBitmap maskBitmap = MakeGlowBitmap(source, BackgroundColor);

                Outline.Source = maskBitmap;
                Outline.Width = source.ActualWidth;
                Outline.Height = source.ActualHeight;

                // The blur is an effect on the image, so the bitmap itself stays sharp and
                // BlurRadius is read only when Source is set.
                Outline.Effect = new BlurEffect() { Radius = BlurRadius };
            }
        }

        /// <summary>
        /// MAKE AN ENLARGED GLOW BITMAP
        /// </summary>
        /// <param name="sourceElement"></param>
        /// <param name="glowColor"></param>
        /// <returns></returns>
        private WriteableBitmap MakeGlowBitmap(FrameworkElement sourceElement, Color glowColor)
        {
            FrameworkElement elem = sourceElement;
            if (elem == null)
                return null;

            // ...MAKE IT
            WriteableBitmap bitmap = null;
            try
            {
                // the writeable render bitmap (for image/brush/child conversion later
                bitmap = new WriteableBitmap(elem, null);

                // GRAB THE COLORS
                for (int pixelIndex = 0; pixelIndex < bitmap.Pixels.Length; pixelIndex++)
                {
                    // Every pixel keeps only its alpha and takes the background colour, so the
                    // result is a flat silhouette of the element.
                    bitmap.Pixels[pixelIndex] = GlowOutline.WhiteWashPixel(bitmap.Pixels[pixelIndex], BackgroundColor, true);
                }

                bitmap.Invalidate();
            }
            catch
            {
                // Any rendering failure yields no bitmap, leaving the outline image empty instead
                // of throwing out of the setter.
                return null;
            }

            // RETURN IT
            return bitmap;
        }

        #region LOGICAL/BUSINESS FNS

        /// <summary>
        /// PER PIXEL, WHITE WASH
        /// </summary>
        /// <param name="pixel"></param>
        /// <param name="newColor"></param>
        /// <param name="preserveTransparency"></param>
        /// <returns></returns>
        public static int WhiteWashPixel(int pixel, Color newColor, bool preserveTransparency)
        {
            // Alpha below 64 becomes fully transparent, which stops faint antialiased fringes from
            // widening the silhouette.
            if (preserveTransparency)
            {
                //Is pixel mostly transparent? - make it fully transparent
                if (GetPixelColor(pixel).A < 64)
                    return 0;
                else
                    return newColor.B + (newColor.G << 8) + (newColor.R << 16) + (GetPixelColor(pixel).A << 24);
            }
            else
            {
                // Here the pixel is ignored entirely and the colour's own alpha is used, giving a
                // solid rectangle.
                return newColor.B + (newColor.G << 8) + (newColor.R << 16) + (newColor.A << 24);
            }
        } 

        /// <summary>
        /// RETURN PIXEL
        /// </summary>
        /// <param name="pixelValue"></param>
        /// <returns></returns>
        public static Color GetPixelColor(int pixelValue)
        {
            // Pixels are packed as ARGB with blue in the lowest byte; e.g. 0x80FF0000 gives A=128,
            // R=255, G=0, B=0.
            byte b1 = (byte)(pixelValue & 0xff);
            pixelValue >>= 8;

            byte g1 = (byte)(pixelValue & 0xff);
            pixelValue >>= 8;

            byte r1 = (byte)(pixelValue & 0xff);
            pixelValue >>= 8;

            byte a1 = (byte)(pixelValue & 0xff);

            return Color.FromArgb(a1, r1, g1, b1);
        }

        /// <summary>
        /// GET PIXEL
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static int GetColorToPixel(Color color)
        {
            return (int)color.B + ((int)color.G << 8) + ((int)color.R << 16) + ((int)color.A << 24);
        }

        /// <summary>
        /// Scales the color channels of a partially transparent rendered pixel by its alpha value
        /// </summary>
        /// <param name="bitmapPixel"></param>
        /// <returns></returns>
        public static int CompensateForRender(int bitmapPixel)
        {
            uint p = (uint)bitmapPixel;

            // Get the alpha component
            double a = (p >> 24) & 0xFF;

            // No need to modify fully transparent or fully opaque pixels
            if ((a == 0xFF) || (a == 0))
                return bitmapPixel;

            // Extract the red, green, and blue components
            double r = (p >> 16) & 0xFF;
            double g = (p >> 8) & 0xFF;
            double b = p & 0xFF;

            // Adjust according to render colors
            double factor = 0xFF / a;
            // Divides out premultiplied alpha: at a=128 the factor is about 1.99, so a stored red
            // of 64 becomes 127.
            uint nr = (uint)Math.Round(r * factor);
            uint ng = (uint)Math.Round(g * factor);
            uint nb = (uint)Math.Round(b * factor);

            // Return updated pixel
            return (int)(p & 0xFF000000) + (int)(nr << 16) + (int)(ng << 8) + (int)(nb);
        }

        #endregion
    }
}
