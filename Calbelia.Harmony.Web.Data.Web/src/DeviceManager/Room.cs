/*
 * Defines a room data contract with a typed identifier and a name.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.DeviceManager
{
    [DataContract( Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/" )]
    public class Room
    {
        [DataMember]
        public RoomId Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }

    /// <summary>
    /// Typed identifier for rooms that declares no members of its own beyond AbstractId.
    /// </summary>
    [DataContract( Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/" )]
    public class RoomId : AbstractId
    {
    }
}
