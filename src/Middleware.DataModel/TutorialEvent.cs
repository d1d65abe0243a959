/*
 * Records an event for a tutorial, keyed by TutorialId, with a subject, a body, the time of the
 * event and the time the row was created.
 */
using System;

namespace Middleware.DataModel
{
    public class TutorialEvent
    {
        public int Id { get; set; }                                             // PK - TutorialEvent.[Id]
        public int TutorialId { get; set; }                                     //      TutorialEvent.[TutorialId]
        public string Subject { get; set; }                                     //      TutorialEvent.[Subject]
        public string Body { get; set; }                                        //      TutorialEvent.[Body]
        /// <summary>
        /// EventTime is kept apart from Created, so an event can be recorded after it took place.
        /// </summary>
        public DateTime EventTime { get; set; }                                 //      TutorialEvent.[EventTime]
        public DateTime Created { get; set; }                                   //      TutorialEvent.[Created]
    }
}
