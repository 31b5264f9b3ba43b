namespace Calbelia.Harmony.Web.Driver.Framework.Diagnostics
{
    using System;

    /// <summary>
    /// Names the diagnostics source of a builder class (its full type name).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DiagCoreAttribute : Attribute
    {
        public DiagCoreAttribute(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }
}
