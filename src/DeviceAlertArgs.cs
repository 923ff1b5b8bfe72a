using System;

namespace DeviceService
{
    /// <summary>
    /// Subject and body of a device alert.
    /// </summary>
    public class DeviceAlertArgs : EventArgs
    {
        public string Subject { get; set; }
        public string Body { get; set; }
    }
}
