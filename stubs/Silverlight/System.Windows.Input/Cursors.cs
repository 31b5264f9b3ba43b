// Stand-in for Silverlight's Cursor and Cursors: named cursors; nothing is shown.
namespace System.Windows.Input
{
    public sealed partial class Cursor
    {
        internal Cursor(string name) { Name = name; }

        internal string Name { get; private set; }

        public override string ToString() { return Name; }
    }

    public static partial class Cursors
    {
        /// <summary>
        /// Only five cursors exist here; Silverlight's Cursors also has Eraser, SizeNS, SizeWE and
        /// Stylus.
        /// </summary>
        static readonly Cursor _arrow = new Cursor("Arrow"), _hand = new Cursor("Hand"), _ibeam = new Cursor("IBeam"),
            _wait = new Cursor("Wait"), _none = new Cursor("None");

        public static Cursor Arrow { get { return _arrow; } }
        public static Cursor Hand { get { return _hand; } }
        public static Cursor IBeam { get { return _ibeam; } }
        public static Cursor Wait { get { return _wait; } }
        public static Cursor None { get { return _none; } }
    }
}
