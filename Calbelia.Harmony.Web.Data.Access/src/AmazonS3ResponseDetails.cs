/*
 * Groups three activity lists, named actual, succeeded and failed, with a flag marking a delete
 * action. The constructor starts each list empty, so callers can add to them without a null check.
 */
using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.Access
{
    public class AmazonS3ResponseDetails
    {
        public AmazonS3ResponseDetails()
        {
            ActualList = new List<Activity>();
            SucceededList = new List<Activity>();
            FailedList = new List<Activity>();
        }

        public List<Activity> ActualList { get; set; }
        public List<Activity> SucceededList { get; set; }
        public List<Activity> FailedList { get; set; }

        public Boolean IsDeleteAction { get; set; }
    }
}
