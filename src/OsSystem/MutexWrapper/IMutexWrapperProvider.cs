/*
 * Creates mutex wrappers, optionally initially owned or named, or tries to open an existing named
 * mutex.
 */
namespace CommonUtils.OsSystem.MutexWrapper
{
    public interface IMutexWrapperProvider
    {
        IMutexWrapper GetMutexWrapper();
        IMutexWrapper GetMutexWrapper(bool initiallyOwned);
        IMutexWrapper GetMutexWrapper(bool initiallyOwned, string name);
        bool TryOpenExisting(string name, out IMutexWrapper mutexWrapper);
    }
}
