using System;

namespace SessionService
{
    /// <summary>
    /// Kiosk session service; a timeout carries no details, an activity alert its own subject and body.
    /// </summary>
    public interface iSessionService
    {
        event EventHandler SessionTimeout;
        event EventHandler<ActivityAlert> SessionActivityAlert;
    }
}
