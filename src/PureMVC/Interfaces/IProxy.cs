/*
 * Contract for a named data holder with register and remove hooks.
 */
namespace PureMVC.Interfaces
{
    public interface IProxy
    {
        string ProxyName { get; }

        object Data { get; set; }

        void OnRegister();

        void OnRemove();
    }
}
