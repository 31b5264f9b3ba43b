namespace Calbelia.Harmony.Web.Driver.Operation
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents an action that appends the read packets to the specified key.
    /// </summary>
    public class AppendAction : PostAction
    {
        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public string Key { get; set; }

        /// <summary>
        /// Gets the operation.
        /// </summary>
        /// <value>
        /// The operation.
        /// </value>
        protected OperationBase Operation { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AppendAction"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="operation">The operation.</param>
        public AppendAction(string key, string dataType, OperationBase operation) : base(dataType)
        {
            this.Key = key;
            this.Operation = operation;
        }

        /// <summary>
        /// Performs the action.
        /// </summary>
        /// <param name="receivedPackets">The received packets.</param>
        public override void DoAction(ICollection<string> receivedPackets)
        {
            // add the results to the local buffer.
            this.BuildValue(receivedPackets);
            // This appends rather than overwrites, so repeated calls accumulate the data under Key
            // in the operation's buffer.
            this.Operation.AppendToBuffer(this.Key, this.Value);
        }
    }
}
