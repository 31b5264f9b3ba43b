using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// This class holds the S3 response details.
    /// </summary>
    public class S3ResponseDetails
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="S3ResponseDetails"/> class.
        /// </summary>
        public S3ResponseDetails()
        {
            // All three lists start empty, never null, so callers can add without checking.
            ActualList = new List<SoftRemoteButton>();
            SucceededList = new List<SoftRemoteButton>();
            FailedList = new List<SoftRemoteButton>();
        }

        /// <summary>
        /// Gets or sets the actual list.
        /// </summary>
        /// <value>The actual list.</value>
        public List<SoftRemoteButton> ActualList { get; set; }
        /// <summary>
        /// Gets or sets the succeeded list.
        /// </summary>
        /// <value>The succeeded list.</value>
        public List<SoftRemoteButton> SucceededList { get; set; }
        /// <summary>
        /// Gets or sets the failed list.
        /// </summary>
        /// <value>The failed list.</value>
        public List<SoftRemoteButton> FailedList { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is delete action.
        /// </summary>
        /// <value><c>true</c> if this instance is delete action; otherwise, <c>false</c>.</value>
        public Boolean IsDeleteAction { get; set; }
    }
}
