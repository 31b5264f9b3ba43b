/*
 * Plain property bag for a remote's record, holding ids, serial number, lock and banished flags,
 * skin, vendor and product ids, creation date, product identifiers, region and refurbish details.
 * It has no serialization attributes.
 */
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using System;

namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector
{
    public class GlobalRemote
    {
        public long GlobalRemoteId { get; set; }

        public string SerialNumber { get; set; }

        public bool IsLocked { get; set; }

        public bool IsBanished { get; set; }

        public int SkinId { get; set; }

        public int VendorId { get; set; }

        public int ProductId { get; set; }

        public DateTime DateCreated { get; set; }

        public string OriginalProductIdentifier { get; set; }

        public string LastProductIdentifier { get; set; }

        public int Region { get; set; }
        /// <summary>
        /// These three members are nullable, so "not set" is null rather than a default date or
        /// zero.
        /// </summary>
        public DateTime? RemoteRefurbishedDate { get; set; }
        public short? RemoteRefurbishedStatus { get; set; }
        public short? Status { get; set; }
        public bool IsProSKU { get; set; }
    }
}
