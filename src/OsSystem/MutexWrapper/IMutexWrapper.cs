/*
 * Mutex abstraction: timed wait in milliseconds, release and dispose.
 */
namespace CommonUtils.OsSystem.MutexWrapper
{
    public interface IMutexWrapper
    {
        void Dispose();
        void ReleaseMutex();
        bool WaitOne(int millisecondsTimeout);
    }
}
