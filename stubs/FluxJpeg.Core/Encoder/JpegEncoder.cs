// Stand-in for FluxJpeg.Core.Encoder.JpegEncoder: the encoding is handed on to SixLabors.ImageSharp.
using System.IO;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Jpeg;
using SixLabors.ImageSharp.PixelFormats;

namespace FluxJpeg.Core.Encoder
{
    public partial class JpegEncoder
    {
        readonly FluxJpeg.Core.Image _image;
        readonly int _quality;
        readonly Stream _outStream;

        public JpegEncoder(FluxJpeg.Core.Image image, int quality, Stream outStream)
        {
            _image = image;
            _quality = quality;
            _outStream = outStream;
        }

        public void Encode()
        {
            var raster = _image.Raster;
            var gray = raster.Length < 3 || _image.ColorModel.colorspace == ColorSpace.Gray;
            using (var img = new Image<Rgb24>(_image.Width, _image.Height))
            {
                for (var y = 0; y < _image.Height; y++)
                {
                    for (var x = 0; x < _image.Width; x++)
                    {
                        // A YCbCr raster is read here as red, green and blue, while FluxJpeg
                        // itself encodes YCbCr components as YCbCr.
                        img[x, y] = gray
                            ? new Rgb24(raster[0][x, y], raster[0][x, y], raster[0][x, y])
                            : new Rgb24(raster[0][x, y], raster[1][x, y], raster[2][x, y]);
                    }
                }
                img.Save(_outStream, new SixLabors.ImageSharp.Formats.Jpeg.JpegEncoder { Quality = _quality });
            }
        }
    }
}
