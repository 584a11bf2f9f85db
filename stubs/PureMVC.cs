// Stand-in for PureMVC's INotification (PureMVC.Interfaces), which is not served: ICommand names it,
// and nothing calls any of its members.
namespace PureMVC.Interfaces
{
    public interface INotification { }
}
