/*
 * Lookup entity that pairs a Command string with a FriendlyName, plus the time the row was
 * created.
 */
using System;

namespace Middleware.DataModel
{
    public class RemoteCommand
    {
        public int Id { get; set; }                                         // PK - RemoteCommand.[Id]
        public string Command { get; set; }                                 //      RemoteCommand.[Command]
        public string FriendlyName { get; set; }                            //      RemoteCommand.[FriendlyName]
        public DateTime Created { get; set; }
    }
}
