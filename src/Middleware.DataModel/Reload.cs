/*
 * Entity for a reload at a piece of equipment. It holds an optional location, transaction and
 * payment ids, the payment type, the amount, and when the reload happened, was processed and was
 * recorded. Navigations lead to the equipment, location and payment type.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Middleware.DataModel
{
    public class Reload
    {
        public int Id { get; set; }                                     // PK - Reload.[Id]
        public int EquipmentId { get; set; }                            //      Reload.[EquipmentId]
        public int? LocationId { get; set; }                            //      Reload.[LocationId]
        public string TransactionId { get; set; }                       //      Reload.[TransactionId]
        public string PaymentTransactionId { get; set; }                //      Reload.[PaymentTransactionId]
        public int PaymentTypeId { get; set; }                          //      Reload.[PaymentTypeId]
        [Column(TypeName = "decimal(9,2)")]
        public decimal Amount { get; set; }                             //      Reload.[Amount]
        public DateTime TransactionDate { get; set; }                   //      Reload.[TransactionDate]
        /// <summary>
        /// TransactionDateOffset keeps a UTC offset with the time, which the plain DateTime
        /// TransactionDate cannot hold.
        /// </summary>
        public DateTimeOffset TransactionDateOffset { get; set; }       //      Reload.[TransactionDateOffset]
        /// <summary>
        /// ProcessedDate is nullable, so null marks a reload that has no processed time yet.
        /// </summary>
        public DateTime? ProcessedDate { get; set; }                    //      Reload.[ProcessedDate]
        public DateTime Created { get; set; }                           //      Reload.[Created]
        
        // Navigation Properties
        public virtual Equipment Equipment { get; set; }
        public virtual Location Location { get; set; }
        public virtual PaymentType PaymentType { get; set; }
    }
}
