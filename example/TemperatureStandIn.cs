/*
 * Implements the temperature monitor interface with plain events. RaiseAll fires the lockout event
 * and then the threshold event, each with a fixed text, reaching only handlers already subscribed.
 */
using System;
using TemperatureMonitorService;

namespace Example
{
    /// <summary>
    /// Stands in for the using program's temperature monitor.
    /// </summary>
    public class TemperatureStandIn : iTemperatureMonitorService
    {
        public event EventHandler<string> TemperatureLockoutTriggered;
        public event EventHandler<string> TemperatureThresholdExceeded;

        public void RaiseAll()
        {
            TemperatureLockoutTriggered?.Invoke(this, "Cabinet at 55 C, kiosk locked");
            TemperatureThresholdExceeded?.Invoke(this, "Cabinet at 45 C");
        }
    }
}
