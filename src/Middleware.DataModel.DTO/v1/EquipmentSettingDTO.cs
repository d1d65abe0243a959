/*
 * One named setting with a string value, a revision number, a local flag, creation and update
 * times, and an optional settings-group id.
 */
using System;

namespace Middleware.DataModel.DTO.v1
{
    public class EquipmentSettingDTO
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public bool IsLocal { get; set; }
        public int Revision { get; set; }
        public int? EquipmentSettingsGroupId { get; set; }

        public DateTime Created { get; set; }
        public DateTime LastUpdated { get; set; }
    }
}
