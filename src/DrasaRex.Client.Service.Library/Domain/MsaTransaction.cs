/*
 * MsaTransaction is keyed on TransactionDate, so two rows with an identical timestamp cannot both
 * be stored. BadgeNum is optional.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DrasaRex.Client.Service.Library
{
    public class MsaTransaction
    {
        [Key]
        public DateTime TransactionDate { get; set; }
        public string BadgeNum { get; set; }
    }
}
