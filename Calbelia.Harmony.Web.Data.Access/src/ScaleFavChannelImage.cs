using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;

using FluxJpeg.Core;
using FluxJpeg.Core.Encoder;

using Calbelia.Harmony.Web.Data.Access.Interfaces;

using Image = System.Windows.Controls.Image;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// This class can be used for generating a scaled down version of an image.
    /// </summary>
    public class ScaleFavChannelImage : IScaleImage
    {
        /// <summary>
        /// Width of the image.
        /// </summary>
        protected int ImageMaxPixWidth { get; set; }
        protected int ImageMaxPixHeight { get; set; }
        /// <summary>
        /// IsPNG is static, so setting it through any instance changes the value seen by every
        /// instance.
        /// </summary>
        protected static bool IsPNG { get; set; }
        /// <summary>
        /// This constructor leaves IsPNG as it already is.
        /// </summary>
        public ScaleFavChannelImage(int width, int height)
        {
            ImageMaxPixWidth = width;
            ImageMaxPixHeight = height;
        }

        public ScaleFavChannelImage(int width, int height, bool isPNG)
        {
            ImageMaxPixWidth = width;
            ImageMaxPixHeight = height;
            IsPNG = isPNG;
        }
        /// <summary>
        /// Converts a byte array into a BitmapImage.
        /// </summary>
        /// <param name="byteArray">The byte array converted into a BitmapImage.</param>
        /// <returns>The BitmapImage.</returns>
        private BitmapImage ByteArrayToBitmapImage(byte[] byteArray)
        {
            // The stream stays open because the BitmapImage reads the picture from it.
            MemoryStream memoryStream = new MemoryStream(byteArray);

            BitmapImage bmp = new BitmapImage();

            bmp.SetSource(memoryStream);

            return bmp;
        }

        /// <summary>
        /// Creates a byte array containing the RGB pixels of the scaled image within a width and height.
        /// </summary>
        /// <param name="bitmapImage">The bitmap image to be scaled.</param>
        /// <returns>The byte array which contains the scaled image.</returns>
        private byte[] GetScaledImageData(BitmapImage bitmapImage)
        {
            //Create an instance of the Image
            Image image = new Image();

            // Set the base image source  
            image.Source = bitmapImage;

            // Set the measurements  
            image.Measure(new System.Windows.Size(ImageMaxPixWidth, ImageMaxPixHeight));

            // Set the arrangement  
            image.Arrange(new System.Windows.Rect(0, 0, ImageMaxPixWidth, ImageMaxPixHeight));

            // Create a new ScaleTransform instance  
            ScaleTransform transform = new ScaleTransform();

            //For Channel Icon Images
            if (ImageMaxPixWidth == 70 && ImageMaxPixHeight == 70)
            {
                transform.CenterX = 0;
                transform.CenterY = 0;
                // Channel icons are stretched to exactly 70 by 70, with each axis scaled on its
                // own. A 140 by 70 icon gets 0.5 and 1.0, so its aspect ratio changes. Other sizes
                // use one factor, width divided by the longer side, so the picture keeps its
                // shape. For example, 2048 by 1024 into 1024 wide gives 0.5 and renders at 1024 by
                // 512.
                double scaleX = (double)ImageMaxPixWidth / bitmapImage.PixelWidth;
                double scaleY = (double)ImageMaxPixHeight / bitmapImage.PixelHeight;
                transform.ScaleX = scaleX;
                transform.ScaleY = scaleY;
            }

            else //BackGround, product image
            {
                //Set the images center X pixels
                transform.CenterX = 0;

                //Set the images center Y pixels
                transform.CenterY = 0;

                // Determine the smaller resize value - scaling height or width by ImageMaxPixWidth.  
                double scale = (double)ImageMaxPixWidth /
                                System.Math.Max(bitmapImage.PixelHeight, bitmapImage.PixelWidth);
                // Set the new image X scale value  
                transform.ScaleX = scale;

                // Set the new image Y scale value  
                transform.ScaleY = scale;
            }
            // Initialize a new instance of the WriteableBitmap class  
            WriteableBitmap writeableBitmap = new WriteableBitmap(ImageMaxPixWidth, ImageMaxPixHeight);

            // Re-draws the writeable bitmap with the transform performed  
            writeableBitmap.Render(image, transform);

            // Invalidates the bitmap  
            writeableBitmap.Invalidate();

            // Returns the newly scaled image  
            return GetByteArray(writeableBitmap);
        }

        /// <summary>
        /// This stretches the picture to fill the target on both axes regardless of its shape. For
        /// example, 200 by 100 into 100 by 100 scales by 0.5 and 1.0.
        /// </summary>
        private WriteableBitmap GetWritableData(BitmapImage bitmapImage)
        {
            //Create an instance of the Image  
            Image image = new Image();

            // Set the base image source  
            image.Source = bitmapImage;

            // Set the measurements  
            image.Measure(new System.Windows.Size(ImageMaxPixWidth, ImageMaxPixHeight));

            // Set the arrangement  
            image.Arrange(new System.Windows.Rect(0, 0, ImageMaxPixWidth, ImageMaxPixHeight));

            // Create a new ScaleTransform instance  
            ScaleTransform transform = new ScaleTransform();

            //Set the images center X pixels
            transform.CenterX = 0;

            //Set the images center Y pixels
            transform.CenterY = 0;

            // Set the new image X scale value  
            double scaleX = (double)ImageMaxPixWidth / (double)bitmapImage.PixelWidth;

            // Set the new image Y scale value  
            double scaleY = (double)ImageMaxPixHeight / (double)bitmapImage.PixelHeight;

            transform.ScaleX = scaleX;
            transform.ScaleY = scaleY;
            // Initialize a new instance of the WriteableBitmap class  
            WriteableBitmap writeableBitmap = new WriteableBitmap(ImageMaxPixWidth, ImageMaxPixHeight);

            // Re-draws the writeable bitmap with the transform performed  
            writeableBitmap.Render(image, transform);

            // Invalidates the bitmap  
            writeableBitmap.Invalidate();
            return writeableBitmap;
        }

        /// <summary>
        /// Encodes the RGB pixels of a WriteableBitmap as a JPEG.
        /// </summary>
        /// <param name="bitmap">The bitmap to be encoded.</param>
        /// <returns>The byte array which contains the JPEG image.</returns>
        private static byte[] GetByteArray(WriteableBitmap bitmap)
        {
            // The encoder takes three planes, red, green and blue, each indexed by column and then
            // row. Alpha is not copied, so transparency is lost in the JPEG.
            int w = bitmap.PixelWidth;
            int h = bitmap.PixelHeight;
            int numberOfComponents = 3;
            byte[][,] pixels = new byte[numberOfComponents][,];

            for (int i = 0; i < numberOfComponents; i++)
            {
                pixels[i] = new byte[w, h];
            }

            for (int row = 0; row < h; row++)
            {
                for (int column = 0; column < w; column++)
                {
                    // Pixels is row-major, so the index is w*row+column. For example, with w=70,
                    // row 2 and column 5 give index 145.
                    int rgb = bitmap.Pixels[(w * row) + column];

                    // Each pixel is a packed ARGB int. The shift picks out the colour, and the
                    // byte cast keeps only its low 8 bits.
                    pixels[0][column, row] = (byte)(rgb >> 16);
                    pixels[1][column, row] = (byte)(rgb >> 8);
                    pixels[2][column, row] = (byte)rgb;
                }
            }

            FluxJpeg.Core.Image img = new FluxJpeg.Core.Image(new ColorModel { colorspace = ColorSpace.RGB }, pixels);
            MemoryStream ms = new MemoryStream() as MemoryStream;
            // 90 is the JPEG quality on a 0 to 100 scale.
            new JpegEncoder(img, 90, ms).Encode();
            // The stream must be rewound after encoding, otherwise the read starts at the end.
            ms.Seek(0, SeekOrigin.Begin);
            byte[] output = new byte[ms.Length];
            ms.Read(output, 0, (int)ms.Length);
            return output;
        }


        /// <summary>
        /// Scales an image down when it exceeds the maximum size.
        /// </summary>
        /// <param name="originalImageData">The original image data.</param>
        /// <returns>The byte array which contains the scaled image.</returns>
        public byte[] ScaleImage(byte[] originalImageData)
        {
            BitmapImage bmp = new BitmapImage();
            bmp = ByteArrayToBitmapImage(originalImageData);
            // The original bytes are returned untouched when both sides are already within their
            // limits. Pictures larger than the limit on either axis are rescaled and re-encoded
            // as JPEG.
            if (bmp.PixelWidth <= ImageMaxPixWidth && bmp.PixelHeight <= ImageMaxPixHeight)
            {
                return originalImageData;
            }
            else
            {
                return GetScaledImageData(bmp);
            }
        }
        /// <summary>
        /// Scales the PNG image.
        /// </summary>
        /// <param name="originalImageData">The original image data.</param>
        /// <returns></returns>
        public byte[] ScalePNGImage(byte[] originalImageData)
        {
            // This always resizes to exactly the configured width and height, even for smaller
            // inputs, and keeps alpha.
            BitmapImage bmp = ByteArrayToBitmapImage(originalImageData);
            WriteableBitmap wb = GetWritableData(bmp);
            int w = wb.PixelWidth;
            int h = wb.PixelHeight;
            EditableImage ei = new EditableImage(w, h);
            for (int row = 0; row < h; row++)
            {
                for (int column = 0; column < w; column++)
                {
                    int rgb = wb.Pixels[(w * row) + column];
                    // Each component is masked to 8 bits and passed as red, green, blue and then
                    // alpha.
                    ei.SetPixel(column, row, (byte)((rgb >> 16) & 0xff), // Red
                                               (byte)((rgb >> 8) & 0xff), // Green
                                               (byte)(rgb & 0xff), // Blue                                                                                         
                                              (byte)((rgb >> 24) & 0xff)); //Alpha
                }
            }
            Stream stream = ei.GetStream();
            int count = (int)stream.Length;
            Byte[] byteArray = new Byte[count];
            stream.Read(byteArray, 0, count);

            return byteArray;
        }
    }
}
