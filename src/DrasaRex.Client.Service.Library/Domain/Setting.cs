/*
 * Setting is a named value keyed by Name, so there is one row per name. Each row carries a string
 * Value, an integer Revision, created and updated times, and an IsLocal flag.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DrasaRex.Client.Service.Library
{
    public class Setting
    {
        [Key]
        public string Name { get; set; }
        public DateTime Created { get; set; }
        public bool IsLocal { get; set; }
        public DateTime LastUpdated { get; set; }
        public int Revision { get; set; }
        public string Value { get; set; }
    }
}
