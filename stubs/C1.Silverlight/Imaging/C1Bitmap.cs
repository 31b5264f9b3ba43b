// Stand-in for C1.Silverlight.Imaging (ComponentOne): C1Bitmap holds decoded pixels; reading a stream, copying
// with a resize and writing PNG or JPEG are handed on to SixLabors.ImageSharp. C1GifImage keeps its source
// (nothing is drawn or animated).
using System;
using System.IO;
using System.Windows.Media;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace C1.Silverlight.Imaging
{
    public enum ImageFormat { Png, Jpeg }

    public enum InterpolationMode { NearestNeighbor, HighQualityRendering }

    public partial class C1Bitmap
    {
        Image<Rgba32> _image;

        public C1Bitmap() : this(1, 1) { }

        public C1Bitmap(int width, int height)
        {
            _image = new Image<Rgba32>(width, height);
        }

        public int PixelWidth { get { return _image.Width; } }

        public int PixelHeight { get { return _image.Height; } }

        public InterpolationMode InterpolationMode { get; set; }

        /// <summary>Reads an encoded image (PNG, JPEG, GIF, BMP); the bitmap takes its size. A bad image throws.</summary>
        public void SetStream(Stream stream)
        {
            var image = Image.Load<Rgba32>(stream);
            _image.Dispose();
            _image = image;
        }

        /// <summary>Draws the source into this bitmap, scaled to this bitmap's size when resize is true.</summary>
        public void Copy(C1Bitmap source, bool resize)
        {
            var copy = source._image.Clone();
            if (resize)
            {
                var sampler = InterpolationMode == InterpolationMode.HighQualityRendering ? KnownResamplers.Bicubic : KnownResamplers.NearestNeighbor;
                copy.Mutate(c => c.Resize(PixelWidth, PixelHeight, sampler));
                _image.Dispose();
                _image = copy;
            }
            else
            {
                _image.Mutate(c => c.DrawImage(copy, new Point(0, 0), 1f));
                copy.Dispose();
            }
        }

        /// <summary>The bitmap encoded in the format, as a stream at its start.</summary>
        public Stream GetStream(ImageFormat format, bool includeAlpha)
        {
            var stream = new MemoryStream();
            if (format == ImageFormat.Jpeg)
            {
                _image.SaveAsJpeg(stream);
            }
            else
            {
                _image.SaveAsPng(stream);
            }
            stream.Position = 0;
            return stream;
        }

        /// <summary>The width in pixels.</summary>
        public int Width { get { return _image.Width; } }

        /// <summary>The height in pixels.</summary>
        public int Height { get { return _image.Height; } }
    }

    public partial class C1GifImage : ImageSource
    {
        public C1GifImage(Uri uriSource)
        {
            UriSource = uriSource;
        }

        public Uri UriSource { get; private set; }
    }
}
