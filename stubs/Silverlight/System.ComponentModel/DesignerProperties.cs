// Stands in for Silverlight's System.ComponentModel.DesignerProperties: the program never runs in a
// designer here.
// Stands in for Silverlight's System.ComponentModel.DesignerProperties: the program never runs inside a designer.
namespace System.ComponentModel
{
    public static partial class DesignerProperties
    {
        public static bool IsInDesignTool
        {
            get { return false; }
        }
    }
}
