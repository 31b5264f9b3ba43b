/*
 * Event data that attaches a unit to the error-carrying base event data. The progress variant adds
 * a command name and a message. Setters are internal, so only this assembly can change these
 * values after construction.
 */
using System;


namespace Calbelia.Harmony.Web.Driver.Unit
{
    public class UnitEventArgs : DesktopServiceEventArgs
    {
        public IUnit Unit { get; internal set; }

        public UnitEventArgs(IUnit unit)
        {
            this.Unit = unit;
        }

        public UnitEventArgs(IUnit unit, Exception internalException)
            : base(internalException)
        {
            this.Unit = unit;
        }
    }

    public class CommandProgressEventArgs : UnitEventArgs
    {
        public string Name { get; internal set; }
        public string Message { get; internal set; }

        public CommandProgressEventArgs(string name, IUnit unit, string message)
            : base(unit)
        {
            Name = name;
            Message = message;
        }
    }
}
