// Stand-in for FluxJpeg.Core: the image of colour components (raster[component][x, y]) and its colour model.
namespace FluxJpeg.Core
{
    public enum ColorSpace { Gray, YCbCr, RGB }

    public partial struct ColorModel
    {
        public ColorSpace colorspace;
    }

    public partial class Image
    {
        public Image(ColorModel cm, byte[][,] raster)
        {
            ColorModel = cm;
            Raster = raster;
        }

        public ColorModel ColorModel { get; private set; }

        public byte[][,] Raster { get; private set; }

        public int Width { get { return Raster[0].GetLength(0); } }

        public int Height { get { return Raster[0].GetLength(1); } }
    }
}
