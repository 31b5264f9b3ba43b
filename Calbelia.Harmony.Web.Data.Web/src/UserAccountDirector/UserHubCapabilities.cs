/*
 * Holds a list of hub capabilities, each with a name, status, integer type and id, and a free-form
 * string Data. Neither class has serialization attributes.
 */
using System;
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector
{
    public class UserHubCapabilities
    {
        public List<UserHubCapability> Capabilities { get; set; }
    }

    public class UserHubCapability
    {
        public string Name { get; set; }
        public string Status { get; set; }
        public int Type { get; set; }
        public int Id { get; set; }
        public string Data { get; set; }
    }
}
