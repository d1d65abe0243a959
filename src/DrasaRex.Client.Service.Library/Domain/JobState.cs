/*
 * JobState is a named string value with creation and last-update times. Name is the [Key], so each
 * name holds a single value.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DrasaRex.Client.Service.Library
{
    public class JobState
    {
        [Key]
        public string Name { get; set; }
        public DateTime Created { get; set; }
        public DateTime LastUpdated { get; set; }
        public string Value { get; set; }
    }
}
