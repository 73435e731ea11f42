/*
 * Contracts for refreshing displayed text and for receiving a Notification.
 */
namespace Talvavan.RALDALIN.Tools.Framework
{
    public interface IMultiLanguage
    {
        void UpdateText();
    }

    public interface INotificationHandler
    {
        void HandleNotification(Notification note); 
    }
}
