/*
 * Notification icon abstraction with switchable visibility and disposal.
 */
namespace CommonUtils.OsSystem.Wpf
{
    public interface INotifyIconWrapper
    {
        bool Visible { get; set; }

        void Dispose();
    }
}
