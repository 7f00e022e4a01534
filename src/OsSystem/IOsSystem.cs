/*
 * Operating-system queries for battery percentage, OS version and Windows Forms power-line status,
 * plus a sleep call.
 */
using System;
using System.Windows.Forms;

namespace CommonUtils.OsSystem
{
    public interface IOsSystem
    {
        float GetBatteryLifePercent();
        Version GetOSVersion();
        PowerLineStatus GetPowerLineStatus();
        void Sleep(int millisecondsTimeout);
    }
}
