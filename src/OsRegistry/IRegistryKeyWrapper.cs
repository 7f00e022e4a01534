/*
 * Registry key abstraction whose open calls return further wrappers, checked through IsNull.
 */
namespace CommonUtils.OsRegistry
{
    public interface IRegistryKeyWrapper
    {
        bool IsNull();
        IRegistryKeyWrapper OpenLocalMachineSubKey(string keyPath);
        IRegistryKeyWrapper OpenSubKey(string keyPath);
    }
}
