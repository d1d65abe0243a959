/*
 * Plain data shape for an alert notification rule: which alert types it covers, which contacts get
 * it, how often it is sent, and on which days and times.
 */
using System;

namespace Middleware.DataModel
{
    public enum AlertNotificationFrequencyTypes
    {
        Immediate,
        Hourly,
        Daily,
        Weekly
    }

    public class AlertNotification
    {
        public Guid? Id { get; set; }
        public string[] AlertTypes { get; set; }
        public virtual AlertContact[] Contacts { get; set; }
        public AlertNotificationFrequencyTypes Frequency { get; set; }
        public DayOfWeek[] PermittedDays { get; set; }
        /// <summary>
        /// The window bounds are plain strings, so no time format is checked here.
        /// </summary>
        public string WindowBeginTime { get; set; }
        public string WindowEndTime { get; set; }
        public bool BatchNotifyForMsgsOutsideWindow { get; set; }
    }
}
