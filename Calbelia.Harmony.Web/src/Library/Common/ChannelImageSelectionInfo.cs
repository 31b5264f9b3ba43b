/*
 * Plain carrier for a chosen channel image's bytes, extension and validation outcome.
 */
namespace Calbelia.Harmony.Web.Library.Common
{
    public class ChannelImageSelectionInfo
    {
        public string FileExtension { get; set; }
        public string ValidationErrorMessage { get; set; }
        public byte[] Image { get; set; }
        public ChannelValidationErrorType ChannelValidationErrorType { get; set; }
    }
}
