/*
 * Entity for a software product: its name, whether users are told about new versions, and whether
 * it can be updated remotely and from what minimum version. Navigations lead to its versions and
 * its equipment type links.
 */
using System;
using System.Collections.Generic;

namespace Middleware.DataModel
{
    public class Software
    {
        public int Id { get; set; }                                             // PK - Software.[Id]
        public string Name { get; set; }                                        //      Software.[Name]
        public bool NotifyUsersAboutNewVersions { get; set; }                   //      Software.[NotifyUsersAboutNewVersions]
        public bool RemoteUpdatable { get; set; }                               //      Software.[RemoteUpdatable]
        /// <summary>
        /// This is a string, so any version comparison has to parse it; in plain string order,
        /// "10.0" sorts before "9.0".
        /// </summary>
        public string RemoteUpdateMinVersion { get; set; }                      //      Software.[RemoteUpdateMinVersion]
        public DateTime Created { get; set; }                                   //      Software.[Created]
        public DateTime LastUpdated { get; set; }                               //      Software.[LastUpdated]

        // Navigation Properties
        public virtual List<SoftwareVersion> Versions { get; set; }             // FK - SoftwareVersion.SoftwareId
        public virtual List<EquipmentTypeSoftware> EquipmentTypeSoftwares { get; set; } // FK - EquipmentTypeSoftwares.SoftwareId
    }
}
