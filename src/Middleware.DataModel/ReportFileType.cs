/*
 * Join entity linking a report to a file type through ReportId and FileTypeId. It has navigations
 * to both and a creation time.
 */
using System;

namespace Middleware.DataModel
{
    public class ReportFileType
    {
        public int Id { get; set; }                                 // PK - ReportFileType.[Id]
        public int ReportId { get; set; }                           //      ReportFileType.[ReportId]
        public int FileTypeId { get; set; }                         //      ReportFileType.[FileTypeId]
        public DateTime Created { get; set; }                       //      ReportFileType.[Created]
        
        // Navigation Properties
        public virtual Report Report { get; set; }
        public virtual FileType FileType { get; set; }
    }
}
