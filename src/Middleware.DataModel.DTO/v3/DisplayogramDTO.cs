/*
 * Groups a list of display selections under a days string, a default flag and an optional start
 * and end TimeSpan.
 */
using System;
using System.Collections.Generic;

namespace Middleware.DataModel.DTO.v3
{
    public class DisplayogramDTO
    {
        public string Days { get; set; }
        
        public bool Default { get; set; }

        public TimeSpan? StartTime { get; set; }
        public TimeSpan? EndTime { get; set; }
        
        public List<DisplayogramSelectionDTO> Selections { get; set; }
    }
}
