/*
 * Endpoint brands with explicit values 1 to 12. An uninitialized field of this type holds 0, which
 * matches no member.
 */
namespace Middleware.DataModel.DTO
{
    public enum EndpointBrands
    {
        AmazonSES = 1,
        Cantaloupe = 2,
        VendMAX = 3,
        IntelSalesExport = 4,
        SendGrid = 5,
        Mailgun = 6,
        Twilio = 7,
        VendSys = 8,
        TalveNoVEPartnership = 9,
        USGsalesExport = 10,
        AmazonSNS = 11,
        Gimme = 12
    }
}
