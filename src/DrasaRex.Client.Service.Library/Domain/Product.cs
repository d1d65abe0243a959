/*
 * Product is a row with an autoincrementing ID and a ProductCode; vendings reference it through
 * their ProductID.
 */
namespace DrasaRex.Client.Service.Library
{
    public class Product
    {
        public int ID { get; set; }
        public string ProductCode { get; set; }
    }
}
