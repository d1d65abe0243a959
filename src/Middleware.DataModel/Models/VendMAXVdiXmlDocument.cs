/*
 * Stores one XML payload as a string, along with its type, operator and transaction identifiers,
 * the endpoint it belongs to and an MD5Hash string. Nullable timestamps cover creation, update and
 * the start and end of processing, next to an attempt count and result text.
 */
using System;

#nullable disable

namespace Middleware.DataModel
{
    public partial class VendMAXVdiXmlDocument
    {
        public int Id { get; set; }
        public string VdiXmlType { get; set; }
        public string OperatorId { get; set; }
        public string TransactionId { get; set; }
        public DateTime? TransactionTime { get; set; }
        public string XmlData { get; set; }
        public int EndpointId { get; set; }
        public string MD5Hash { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? LastUpdated { get; set; }
        public DateTime? ProcessingStarted { get; set; }
        public DateTime? ProcessingCompleted { get; set; }
        public int NumberOfAttempts { get; set; }
        public string Result { get; set; }
    }
}
