/*
 * Holds one NotificationHistory row: the equipment group and recipient, the year and month, the
 * contact reason, a send count, and when the row was created and last updated.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Middleware.DataModel
{
    /// <summary>
    /// The explicit table name sets the table name instead of EF deriving one from the DbSet or
    /// class name.
    /// </summary>
    [Table("NotificationHistory")]
    public class NotificationHistoryEntry
    {
        public int Id { get; set; }                                         // PK - NotificationHistory.[Id]
        public int EquipmentGroupId { get; set; }                           //      NotificationHistory.[EquipmentId]
        public int Year { get; set; }                                       //      NotificationHistory.[Year]
        public int Month { get; set; }                                      //      NotificationHistory.[Month]
        public string Recipient { get; set; }                               //      NotificationHistory.[Recipient]
        public int ContactReasonId { get; set; }                            //      NotificationHistory.[ContactReasonId]
        /// <summary>
        /// SendCount is a non-nullable int with no initializer, so a new entry starts at 0 until
        /// the caller sets it.
        /// </summary>
        public int SendCount { get; set; }                                  //      NotificationHistory.[SendCount]
        public DateTime Created { get; set; }                               //      NotificationHistory.[Created]
        public DateTime LastUpdated { get; set; }                           //      NotificationHistory.[LastUpdated]
    }
}
