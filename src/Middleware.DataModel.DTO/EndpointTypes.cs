/*
 * Endpoints by role, numbered from 1 so that 0 is unassigned.
 */
namespace Middleware.DataModel.DTO
{
    public enum EndpointTypes
    {
        VMS = 1,
        DataProcessor = 2,
        EmailSender = 3,
        SMSSender = 4
    }
}
