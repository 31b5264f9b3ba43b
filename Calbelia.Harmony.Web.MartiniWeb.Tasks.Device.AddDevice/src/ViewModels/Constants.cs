namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    /// <summary>
    /// Response codes the hub's answers are compared with.
    /// </summary>
    public static class Constants
    {
        public const int RESPONSE_CODE_200_OK = 200;
    }
}
