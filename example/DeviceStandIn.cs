using System;
using DeviceService;

namespace Example
{
    /// <summary>
    /// Stands in for the using program's device service.
    /// </summary>
    public class DeviceStandIn : iDeviceService
    {
        public event EventHandler<DeviceAlertArgs> DeviceServiceAlert;

        public void RaiseAll()
        {
            DeviceServiceAlert?.Invoke(this, new DeviceAlertArgs { Subject = "Printer", Body = "Out of paper" });
        }
    }
}
