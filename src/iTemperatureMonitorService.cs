using System;

namespace TemperatureMonitorService
{
    /// <summary>
    /// Temperature monitor; each event carries a text describing the reading.
    /// </summary>
    public interface iTemperatureMonitorService
    {
        event EventHandler<string> TemperatureLockoutTriggered;
        event EventHandler<string> TemperatureThresholdExceeded;
    }
}
