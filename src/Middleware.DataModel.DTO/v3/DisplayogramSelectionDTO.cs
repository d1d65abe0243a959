/*
 * Places one product code, with an alternate name, at a row and position.
 */
namespace Middleware.DataModel.DTO.v3
{
    public class DisplayogramSelectionDTO
    {
        public string AlternateName { get; set; }

        public int Position { get; set; }

        public string ProductCode { get; set; }
        
        public int Row { get; set; }
    }
}
