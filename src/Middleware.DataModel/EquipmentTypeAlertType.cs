/*
 * Link entity, mapped to the EquipmentTypeAlertTypes table, that joins one equipment type to one
 * alert type and stores minimum version strings and a creation time.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Security.Claims;

namespace Middleware.DataModel
{
    [Table("EquipmentTypeAlertTypes")]
    public class EquipmentTypeAlertType
    {
        public int Id { get; set; }

        public int EquipmentTypeId { get; set; }

        public int AlertTypeId { get; set; }

        public string MinVersion { get; set; }

        public string MinVersion2 { get; set; }

        public string MinVersion3 { get; set; }

        public DateTime Created { get; set; }

        /// <summary>
        /// Virtual navigation properties that match the EquipmentTypeId and AlertTypeId keys above.
        /// </summary>
        public virtual AlertType AlertType { get; set; }

        public virtual EquipmentType EquipmentType { get; set; }
    }
}
