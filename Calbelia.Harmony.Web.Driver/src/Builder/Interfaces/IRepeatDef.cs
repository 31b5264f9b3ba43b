using System.Linq;

namespace Calbelia.Harmony.Web.Driver.Builder.Interfaces
{
    /// <summary>
    /// Define the value in repeat tag
    /// Usually come from xml config file
    /// </summary>
    public interface IRepeatDef
    {
        /// <summary>
        /// Initial, Length and Increment describe a repeat loop. Index is the current step.
        /// </summary>
        int Initial { get; set; }
        int Length { get; set; }
        int Increment { get; set; }

        int Index { get; }

        string GetData();
        void SetData(string data);

        /// <summary>
        /// Parent allows repeats to be nested.
        /// </summary>
        IRepeatDef Parent { get; set; }
        void Reset();
        void MoveNext();
    }
}
