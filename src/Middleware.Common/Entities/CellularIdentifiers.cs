/*
 * Plain data holder for cellular device identifiers, each kept as a string in decimal or
 * hexadecimal form.
 */
namespace Middleware.Common.Entities
{
    public class CellularIdentifiers
    {
        public string IMEI_Hexadecimal { get; set; }
        public string MEID_Decimal { get; set; }
        public string MEID_Hexadecimal { get; set; }
        public string PseudoESN_Decimal { get; set; }
        public string PseudoESN_Hexadecimal { get; set; }
    }
}
