// Stand-in for Silverlight's FocusManager: nothing has the focus here (see Control.Focus).
namespace System.Windows.Input
{
    public static partial class FocusManager
    {
        public static object GetFocusedElement()
        {
            return null;
        }
    }
}
