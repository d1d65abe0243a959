/*
 * Entity row of TBL_PRODUCT with name, description, size, serving and audit fields, keyed by
 * database-generated COUNTER.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Middleware.DataModel
{
	public class TBL_PRODUCT
	{
		[Key]
		public int COUNTER { set; get; }

		public int C_MANUFACTURER { set; get; }
		public int C_BRAND { set; get; }
		public string PRODUCT_DESCR { set; get; }
		public string PRODUCT_NAME { set; get; }
		/// <summary>
		/// Stored as decimal(8,2), six integer digits and two decimals, so at most 999999.99.
		/// </summary>
		[Column(TypeName = "decimal(8,2)")]
		public decimal PRODUCT_SIZE { set; get; }
		public string UNIT_OF_MEASURE { set; get; }
		public string PER_SERVING_PACKAGE { set; get; }
		/// <summary>
		/// decimal(3,1) allows two integer digits and one decimal, so at most 99.9.
		/// </summary>
		[Column(TypeName ="decimal(3,1)")]
		public decimal SERVINGS_PER_CONTAINER { set; get; }
		public int MFG_AVAILABILITY { set; get; }
		public string IN_USE { set; get; }
		public string MODIFIED_USER { set; get; }
		public DateTime TIME_STAMP { set; get; }
		public string LEGACY_ID { set; get; }
		public string PRODUCT_COUNTRY { set; get; }
		public int? DEFAULT_SCALE { set; get; }

    }
}
