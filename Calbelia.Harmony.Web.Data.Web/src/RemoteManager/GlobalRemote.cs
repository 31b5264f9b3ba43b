/*
 * Plain data holder for one remote unit's record: serial number, lock and banish flags, skin,
 * vendor and product ids, creation date, original and last product identifiers, region, and
 * optional refurbishment and status values.
 */
using System;

namespace Calbelia.Harmony.Web.Data.Web.RemoteManager
{
    public class GlobalRemote
    {
        public long GlobalRemoteId { get; set; }
        public string SerialNumber { get; set; }
        public Boolean IsLocked { get; set; }
        public Boolean IsBanished { get; set; }
        public int SkinId { get; set; }
        public int VendorId { get; set; }
        public int ProductId { get; set; }
        public DateTime DateCreated { get; set; }
        public string OriginalProductIdentifier { get; set; }
        public string LastProductIdentifier { get; set; }
        public int Region { get; set; }
        /// <summary>
        /// Unlike the other fields, the refurbishment date, the refurbishment status and the status
        /// are nullable, so a record can carry no value for them at all.
        /// </summary>
        public DateTime? RemoteRefurbishedDate { get; set; }
        public Int16? RemoteRefurbishedStatus { get; set; }
        public Int16? Status { get; set; }
    }
}
