/*
 * Plain record of a named program with an integer id and creation and last-update timestamps.
 */
using System;

namespace Middleware.DataModel
{
    public class EquipmentProgramType
    {
        public int Id { get; set; }
        public string ProgramName { get; set; }
        public DateTime Created { get; set; }
        public DateTime LastUpdated { get; set; }
    }
}
