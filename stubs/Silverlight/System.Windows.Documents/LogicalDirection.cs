// Stand-in for Silverlight's System.Windows.Documents.LogicalDirection.
namespace System.Windows.Documents
{
    public enum LogicalDirection { Backward = 0, Forward = 1 }
}
