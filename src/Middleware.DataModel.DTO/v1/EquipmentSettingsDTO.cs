/*
 * Bundles a status code, a revision and a settings group with the list of individual settings.
 * Status defaults to NoStatus (0) when unset.
 */
using System.Collections.Generic;

namespace Middleware.DataModel.DTO.v1
{
    public class EquipmentSettingsDTO
    {
        public EquipmentSettingsStatus Status { get; set; }
        public int Revision { get; set; }
        public EquipmentSettingsGroupDTO SettingsGroup { get; set; }
        public List<EquipmentSettingDTO> Settings { get; set; }
    }
}
