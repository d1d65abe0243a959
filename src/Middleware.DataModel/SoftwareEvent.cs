/*
 * Records an event for a software product, keyed by SoftwareId. It holds a subject and body, when
 * the event happened in EventTime, and when the row was created.
 */
using System;

namespace Middleware.DataModel
{
    public class SoftwareEvent
    {
        public int Id { get; set; }                                             // PK - SoftwareEvent.[Id]
        public int SoftwareId { get; set; }                                     //      SoftwareEvent.[SoftwareId]
        public string Subject { get; set; }                                     //      SoftwareEvent.[Subject]
        public string Body { get; set; }                                        //      SoftwareEvent.[Body]
        public DateTime EventTime { get; set; }                                 //      SoftwareEvent.[EventTime]
        public DateTime Created { get; set; }                                   //      SoftwareEvent.[Created]
    }
}
