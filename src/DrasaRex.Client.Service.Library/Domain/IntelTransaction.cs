/*
 * IntelTransaction pairs a PppId, which is the [Key] and therefore unique, with an optional WwwId
 * string.
 */
using System.ComponentModel.DataAnnotations;

namespace DrasaRex.Client.Service.Library
{
    public class IntelTransaction
    {
        [Key]
        public string PppId { get; set; }
        public string WwwId { get; set; }
    }
}
