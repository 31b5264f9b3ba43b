/*
 * Holds a named template entry whose version string is parsed into a DesktopServiceVersion at
 * construction, with Template and LocalResourceName set afterwards.
 */
namespace Calbelia.Harmony.Web.Driver.Unit
{
    public class RomTemplate
    {
        public string Name { get; set; }
        public DesktopServiceVersion Version { get; set; }
        public string Template { get; set; }
        public string LocalResourceName { get; set; }
        public RomTemplate(string name, string version)
        {
            Name = name;
            Version = new DesktopServiceVersion(version);
        }
    }
}
