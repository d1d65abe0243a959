/*
 * Kind of message receiver, numbered from 1 so that 0 is unassigned.
 */
namespace Middleware.DataModel.DTO
{
    public enum RecipientTypes
    {
        Customer = 1,
        Operator = 2
    }
}
