/*
 * A report saved for a user and an organization. It names the report, the output file type, a
 * friendly name, a time zone and the criteria as JSON text. Navigations lead to its recipients and
 * to the Report.
 */
using Middleware.DataModel.DTO;
using System;
using System.Collections.Generic;

namespace Middleware.DataModel
{
    public class UserReport
    {
        public int Id { get; set; }                                 // PK - UserReport.[Id]
        /// <summary>
        /// UserId is a nullable Guid here, while OrganizationUser.UserId is a string, so matching
        /// the two needs a conversion.
        /// </summary>
        public Guid? UserId { get; set; }                           //      UserReport.[UserId]
        public int ReportId { get; set; }                           //      UserReport.[ReportId]
        /// <summary>
        /// The property is typed as ReportFileTypes rather than int, although its column comment
        /// names FileTypeId.
        /// </summary>
        public ReportFileTypes ReportFileTypeId { get; set; }       //      UserReport.[FileTypeId]
        public int OrganizationId { get; set; }                     //      UserReport.[OrganizationId]
        public string FriendlyName { get; set; }                    //      UserReport.[FriendlyName]
        public string TimeZone { get; set; }                        //      UserReport.[TimeZone]
        /// <summary>
        /// CriteriaJson is stored as raw text, and nothing in this class parses or validates it.
        /// </summary>
        public string CriteriaJson { get; set; }                    //      UserReport.[CriteriaJson]
        public DateTime Created { get; set; }                       //      UserReport.[Created]
        public DateTime LastUpdated { get; set; }                   //      UserReport.[LastUpdated]

        // Navigation Properties
        public virtual List<UserReportRecipient> Recipients { get; set; }
        public virtual Report Report { get; set; }
    }
}
