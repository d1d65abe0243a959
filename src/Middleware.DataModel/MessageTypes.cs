/*
 * Message kinds, numbered explicitly 1 to 7, covering alerts, email, SMS and receipts.
 */
namespace Middleware.DataModel
{
    public enum MessageTypes
    {
        EQUIPMENTALERT = 1,
        EMAIL = 2,
        SMS = 3,
        ORGALERT = 4,
        SYSTEM = 5,
        RECEIPTEMAIL = 6,
        RECEIPTSMS = 7
    }
}
