using System;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    /// <summary>
    /// One line of the import summary: a device or activity, how well it was copied and the tip
    /// that explains what was dropped. Lists of them sort by status, then by name.
    /// </summary>
    public class MigrationItem : IComparable<MigrationItem>
    {
        public enum StatusType
        {
            Good,
            Soso,
            Bad
        }

        public string Name { get; set; }

        public string TipMessage { get; set; }

        public StatusType Status { get; set; }

        public int CompareTo(MigrationItem other)
        {
            if (other == null)
            {
                return 1;
            }

            int result = Status.CompareTo(other.Status);
            if (result == 0)
            {
                result = string.Compare(Name, other.Name, StringComparison.CurrentCultureIgnoreCase);
            }
            return result;
        }
    }
}
