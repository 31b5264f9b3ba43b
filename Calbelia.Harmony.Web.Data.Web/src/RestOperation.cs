using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Represents an operation and its parameters used in REST. This is used to send REST(http get) any complex information.
    /// e.g.-
    /// address?operation1=<operationname>&parameter1=value1&parameter2=value2
    /// </summary>
    public class RestOperation
    {
        /// <summary>
        /// Both fields start null, so a new instance has no operation name and no parameter
        /// dictionary until a caller assigns them.
        /// </summary>
        private string m_OperationName;
        private Dictionary<string, string> m_ParameterList;

        public string operationName
        {
            set { m_OperationName = value; }
            get { return m_OperationName; }
        }

        /// <summary>
        /// The setter stores the caller's dictionary reference, so later changes the caller makes
        /// to it show up here too.
        /// </summary>
        public Dictionary<string, string> parameterList
        {
            set { m_ParameterList = value; }
            get { return m_ParameterList; }
        }
    }
}
