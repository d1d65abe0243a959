/*
 * Entity row of TBL_PRODUCT_MEDIA holding a byte-array payload with its format, size, sequence and
 * metadata text.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Middleware.DataModel
{
	public class TBL_PRODUCT_MEDIA
	{
		[Key]
		public int COUNTER { set; get; }

		public int C_PRODUCT { set; get; }
		public int C_DATA_TYPE { set; get; }
		public int SEQ { set; get; }
		public int C_MEDIA_TYPE { set; get; }
		public int MEDIA_SIZE { set; get; }
		public string DESCRIPTION { set; get; }
		public string FILE_FORMAT { set; get; }
		/// <summary>
		/// The whole payload loads with the entity, as EF Core maps byte[] to one binary column.
		/// </summary>
		public byte[] MEDIA { set; get; }
		public string METADATA { set; get; }
		public DateTime TIME_STAMP { set; get; }
		public string IN_USE { set; get; }
		public int? MEDIA_SCALE { set; get; }
		public string MD5HASH { set; get; }

	}
}
