/*
 * Data types that pair a notification channel, SMS or email, with the contact value it goes to.
 */
namespace Middleware.DataModel
{
    public enum AlertNotificationTypes
    {
        SMS,
        Email
    }

    public class AlertContact
    {
        public AlertNotificationTypes NotificationType { get; set; }

        public string NotificationContact { get; set; }
    }
}
