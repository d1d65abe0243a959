/*
 * Lists the three sale outcomes, numbered 1 to 3, so that 0 matches no named member.
 */
namespace Middleware.DataModel
{
    public enum SaleStatusTypesEnum
    {
        Completed = 1,
        Returned = 2,
        NotDispensed = 3
    }
}
