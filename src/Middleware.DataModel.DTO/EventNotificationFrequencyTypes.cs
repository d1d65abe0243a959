/*
 * How often notifications are batched. Immediate is 0, so it is the default value.
 */
namespace Middleware.DataModel.DTO
{
    public enum EventNotificationFrequencyTypes
    {
        Immediate = 0,
        Hourly = 1,
        Daily = 2,
        Weekly = 3
    }
}
