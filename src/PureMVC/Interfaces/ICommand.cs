/*
 * Contract for a command that acts on one notification through Execute.
 */
namespace PureMVC.Interfaces
{
    public interface ICommand
    {
        void Execute(INotification notification);
    }
}
