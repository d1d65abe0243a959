/*
 * Payment methods. Unknown is 0, so it is also the default value.
 */
namespace Middleware.DataModel.DTO
{
    public enum PaymentTypes
    {
        Unknown = 0,
        Loyalty = 1,
        CreditCard = 2,
        Cash = 3,
        Badge = 4,
    }
}
