/*
 * IntelLogfile is keyed by Filename through [Key], so each file name maps to exactly one row with
 * its Processed flag.
 */
using System.ComponentModel.DataAnnotations;

namespace DrasaRex.Client.Service.Library
{
    public class IntelLogfile
    {
        [Key]
        public string Filename { get; set; }
        public bool Processed { get; set; }
    }
}
