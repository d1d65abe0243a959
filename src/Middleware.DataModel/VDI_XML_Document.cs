/*
 * Stored XML document record that holds its type, operator and transaction details, the XML text,
 * the endpoint id, and processing state.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Middleware.DataModel
{
    public class VdiXmlDocument
    {
        public int Id { get; set; }

        public string VdiXmlType { get; set; }

        public string OperatorId { get; set; }

        public string TransactionId { get; set; }

        public DateTime? TransactionTime { get; set; }

        public string XmlData { get; set; }

        public int EndpointId { get; set; }

        /// <summary>
        /// ProcessedDate, NumberOfAttempts and Result together hold the processing state of the
        /// document.
        /// </summary>
        public DateTime? ProcessedDate { get; set; }

        public int NumberOfAttempts { get; set; }

        public string Result { get; set; }
    }
}
