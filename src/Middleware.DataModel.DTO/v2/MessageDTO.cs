/*
 * Describes one message with a type code, time, recipient, subject, body, transaction id, optional
 * organization and equipment ids, attachments and an optional sale.
 */
using System;
using System.Collections.Generic;

namespace Middleware.DataModel.DTO.v2
{
    public class MessageDTO
    {
        public int? OrganizationId { get; set; }
        public int? EquipmentId { get; set; }
        public DateTime MessageTime { get; set; }

        public int MessageType { get; set; }

        public string Receipient { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        public string TransactionId { get; set; }

        /// <summary>
        /// Attachments and Sale stay null unless a caller assigns them; nothing here creates them.
        /// </summary>
        public List<DataFileDTO> Attachments { get; set; }

        public SaleDTO Sale { get; set; }
    }
}
