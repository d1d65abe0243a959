/*
 * Pairs a settings status and revision number with a settings group and its list of settings.
 */
using System.Collections.Generic;

namespace Middleware.DataModel
{
    public class SettingsDTO
    {
        public EquipmentSettingsStatus Status { get; set; }

        public int Revision { get; set; }

        public EquipmentSettingsGroup SettingsGroup { get; set; }

        public List<EquipmentSetting> Settings { get; set; }
    }
}
