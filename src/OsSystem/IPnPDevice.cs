/*
 * Plug and Play device queries: an existence check, a PnPUtil run returning output, and instance
 * lookup.
 */
namespace CommonUtils.OsSystem
{
    public interface IPnPDevice
    {
        bool IsPnPDeviceExists(string pnpDevice, bool presentDevices);
        int RunPnPUtil(string args, out string result);
        string GetPnPDeviceInstance(string classGuid, string publishedInfName);
    }
}
