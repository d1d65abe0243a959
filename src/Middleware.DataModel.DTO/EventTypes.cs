/*
 * Event source scope, numbered from 1 so that 0 matches no member.
 */
namespace Middleware.DataModel.DTO
{
    public enum EventTypes
    {
        Equipment = 1,
        Organization = 2,
        System = 3
    }
}
