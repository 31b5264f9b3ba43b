using System;
using C1.Silverlight.Imaging;
using System.IO;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    /// <summary>
    /// This class allows true encoding and resizing for C1Bitmap. By default, the C1Bitmap.SetStream only changes the format; it doesn't resize itself.
    /// With this function, the jpg, png, tif saved will resize properly.
    /// </summary>
    public class C1ImageResizer
    {
        /// <summary>
        /// Shared static state: concurrent calls to EncodeImageToByteArray overwrite one another's
        /// bitmap.
        /// </summary>
        static C1Bitmap bitmap = new C1Bitmap();

        private static void LoadImageStream(C1Bitmap map, ImageFormat imageFormat, int width, int height)
        {
            bitmap = map;

            // The target bitmap has the requested size, and copying into it performs the resize,
            // since SetStream alone keeps the original size.
            C1Bitmap tempBitMap = new C1Bitmap(width, height);
            tempBitMap.InterpolationMode = InterpolationMode.HighQualityRendering;

            tempBitMap.Copy(bitmap, true);

            bitmap = tempBitMap;
        }

        /// <summary>
        /// Reads the whole encoded stream into one array; the (int) cast limits images to
        /// int.MaxValue bytes.
        /// </summary>
        private static byte[] ExportImage(ImageFormat imageFormat)
        {
            bitmap.InterpolationMode = InterpolationMode.HighQualityRendering;

            var stream = bitmap.GetStream(imageFormat, true);

            var icon = new byte[stream.Length];

            stream.Read(icon, 0, (int)stream.Length);

            return icon;
        }

        /// <summary>
        /// Same export, fixed to PNG.
        /// </summary>
        private static byte[] ExportImage()
        {
            var stream = bitmap.GetStream(ImageFormat.Png, true);

            var icon = new byte[stream.Length];

            stream.Read(icon, 0, (int)stream.Length);

            return icon;
        }

       
        /// <summary>
        /// Encode C1Bitmap to byte[] after resizing
        /// </summary>
        public static byte[] EncodeImageToByteArray(ImageFormat imageFormat, int width, int height, C1Bitmap bitmap)
        {

            // Must run first: ExportImage reads the resized bitmap this leaves in the static
            // field.
            LoadImageStream(bitmap, imageFormat, width, height);

            return ExportImage(imageFormat);
        }


        /// <summary>
        /// Convert a byte[] to a C1Bitmap
        /// </summary>
        /// <param name="bytes"> byte[]</param>
        /// <returns></returns>
        public static C1Bitmap BytesToBitmap(byte[] bytes)
        {
            var stream = new MemoryStream(bytes);
            var bitmap = new C1Bitmap();
            bitmap.SetStream(stream);
            return bitmap;
        }
        /// <summary>
        /// Convert a bytes[] to a System.IO.Stream
        /// </summary>
        /// <param name="bytes">byte[]</param>
        /// <returns></returns>
        public static Stream BytesToStream(byte[] bytes)
        {
            return new MemoryStream(bytes);
        }

        /// <summary>
        /// Converts a stream to a byte[].
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static byte[] StreamToBytes(Stream stream)
        {
            // Rewinds first so bytes already read are included; the stream must be seekable.
            stream.Position = 0;
            return new BinaryReader(stream).ReadBytes((int)stream.Length);
        }
    }
}
