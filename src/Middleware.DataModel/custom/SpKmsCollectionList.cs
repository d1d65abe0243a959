/*
 * Flat record summarizing one collection: its name, date, total decimal amount and item count.
 */
using Middleware.DataModel;
using System;

namespace Middleware.DataModel
{
    public class SpKmsCollectionsList
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public DateTime CollectionDate { get; set; }
        public decimal TotalAmount { get; set; }
        public int NumItems { get; set; }
    }
}
