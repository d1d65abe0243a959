/*
 * Notification delivery channel. SMS is 0 and is therefore the default value.
 */
namespace Middleware.DataModel.DTO
{
    public enum EventNotificationTypes
    {
        SMS = 0,
        Email = 1
    }
}
