namespace Calbelia.Harmony.Web.Data.Access.Interfaces
{
    /// <summary>
    /// Contract for resizing image bytes to a fixed target size. Input and output are raw byte
    /// arrays, so the caller owns both buffers.
    /// </summary>
    public interface IScaleImage
    {
        /// <summary>
        /// Scales the image passed in to a predefined size
        /// </summary>
        byte[] ScaleImage(byte[] originalImageData);

        /// <summary>
        /// Scales the image passed in to a predefined size
        /// </summary>
        byte[] ScalePNGImage(byte[] originalImageData);
    }
}
