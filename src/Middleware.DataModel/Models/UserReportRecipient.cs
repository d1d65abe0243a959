/*
 * Holds one recipient row tied to a report by UserReportId. It carries an email address alongside
 * destination URI, directory, username and password strings, plus creation and last-update times.
 */
using System;

#nullable disable

namespace Middleware.DataModel
{
    public partial class UserReportRecipient
    {
        public int Id { get; set; }
        public int UserReportId { get; set; }
        public string EmailAddress { get; set; }
        public string DestinationUri { get; set; }
        public string DestinationDirectory { get; set; }
        public string DestinationUsername { get; set; }
        public string DestinationPassword { get; set; }
        public DateTime Created { get; set; }
        public DateTime LastUpdated { get; set; }
    }
}
