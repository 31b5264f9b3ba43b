/*
 * Holds two plain result types that are not data contracts: the best language version together
 * with a teaching status, and a learned command's name, raw IR text and user action.
 */
namespace Calbelia.Harmony.Web.Data.Web.InfraredAnalysisManager
{
    public class FindLanguageResult
    {
        public GlobalLanguageVersionId BestLanguage { get; set; }
        public TeachingStatus Status { get; set; }               
    }

    public class LearnedCommandInfo
    {
        public string CommandName { get; set; }
        public string RawIR { get; set; }
        public UserAction UserAction { get; set; }
    }
}
