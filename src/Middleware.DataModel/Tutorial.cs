/*
 * Entity for a tutorial: a name, a video id string, an int SortOrder, and created and updated
 * times.
 */
using System;

namespace Middleware.DataModel
{
    public class Tutorial
    {
        public int Id { get; set; }                                             // PK - Tutorial.[Id]
        public string Name { get; set; }                                        //      Tutorial.[Name]
        public string YouTubeVideoId { get; set; }                              //      Tutorial.[YouTubeVideoId]
        /// <summary>
        /// SortOrder is a plain int, and nothing here keeps it unique.
        /// </summary>
        public int SortOrder { get; set; }                                      //      Tutorial.[SortOrder]
        public DateTime Created { get; set; }                                   //      Tutorial.[Created]
        public DateTime LastUpdated { get; set; }                               //      Tutorial.[LastUpdated]
    }
}
