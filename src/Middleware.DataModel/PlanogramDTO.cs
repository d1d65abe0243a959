/*
 * A planogram: its creation and update times and its list of slots, each tied to a product code.
 */
using System;
using System.Collections.Generic;

namespace Middleware.DataModel
{
    public class PlanogramDTO
    {
        public DateTime Created { get; set; }

        public DateTime LastUpdated { get; set; }

        public List<PlanogramSlotDTO> Slots { get; set; }
    }
}
