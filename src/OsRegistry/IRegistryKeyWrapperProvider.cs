/*
 * Entry point that opens a local-machine registry subkey as a wrapper.
 */
namespace CommonUtils.OsRegistry
{
    public interface IRegistryKeyWrapperProvider
    {
        IRegistryKeyWrapper OpenLocalMachineSubKey(string keyPath);
    }
}
