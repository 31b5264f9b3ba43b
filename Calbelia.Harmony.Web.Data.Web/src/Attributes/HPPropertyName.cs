using System;

namespace Calbelia.Harmony.Web.Data.Web.Attributes
{
    /// <summary>
    /// Names the platform property that a property converts to and from when the two names differ.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class HPPropertyName : Attribute
    {
        public HPPropertyName(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
