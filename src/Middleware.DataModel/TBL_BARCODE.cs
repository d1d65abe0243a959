/*
 * Row of TBL_BARCODE holding one barcode string, keyed by a database-generated COUNTER.
 */
using System.ComponentModel.DataAnnotations;

namespace Middleware.DataModel
{
	public class TBL_BARCODE
	{
		[Key]
		public int COUNTER { set; get; }

		public int C_PRODUCT { set; get; }
		public string BARCODE { set; get; }
		public int BARCODE_SOURCE { set; get; }
		public string OBSOLETE { set; get; }
    }
}
