using System;

namespace DeviceService
{
    /// <summary>
    /// Device service; raises an alert with its own subject and body.
    /// </summary>
    public interface iDeviceService
    {
        event EventHandler<DeviceAlertArgs> DeviceServiceAlert;
    }
}
