/*
 * Per-organization settings row. It holds an equipment program id, two equipment prefixes, a
 * username, password, license id and site id for an external account, timestamps, and the list of
 * TalveNoDeviceId rows.
 */
using System;
using System.Collections.Generic;

namespace Middleware.DataModel
{
    public class TalveNoConfig
    {
        public int Id { get; set; }                                             // PK - TalveNoConfig.[Id]
        /// <summary>
        /// OrganizationId ties this row to Organization.TalveNoConfig, which is a single reference
        /// there, not a list.
        /// </summary>
        public int OrganizationId { get; set; }                                 //      TalveNoConfig.[OrganizationId]
        public int EquipmentProgramId { get; set; }                             //      TalveNoConfig.[EquipmentProgramId]
        public string EquipmentPrefix { get; set; }                             //      TalveNoConfig.[EquipmentPrefix]
        public string EquipmentPrefix2 { get; set; }                            //      TalveNoConfig.[EquipmentPrefix2]
        public string HeartlandUsername { get; set; }                           //      TalveNoConfig.[HeartlandUsername]
        public string HeartlandPassword { get; set; }                           //      TalveNoConfig.[HeartlandPassword]
        public string HeartlandLicenseId { get; set; }                          //      TalveNoConfig.[HeartlandLicenseId]
        public string HeartlandSiteId { get; set; }                             //      TalveNoConfig.[HeartlandSiteId]
        public DateTime Created { get; set; }                                   //      TalveNoConfig.[Created]
        public DateTime LastUpdated { get; set; }                               //      TalveNoConfig.[LastUpdated]

        /// <summary>
        /// DeviceIds has no initializer, so it is null until it is loaded or assigned.
        /// </summary>
        public virtual List<TalveNoDeviceId> DeviceIds { get; set; }
    }
}
