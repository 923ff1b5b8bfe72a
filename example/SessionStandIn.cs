/*
 * Implements the session interface with plain events so the example can raise a timeout, which
 * carries no data, and an activity alert with its own subject and body.
 */
using System;
using SessionService;

namespace Example
{
    /// <summary>
    /// Stands in for the using program's session service.
    /// </summary>
    public class SessionStandIn : iSessionService
    {
        public event EventHandler SessionTimeout;
        public event EventHandler<ActivityAlert> SessionActivityAlert;

        public void RaiseAll()
        {
            SessionTimeout?.Invoke(this, EventArgs.Empty);
            SessionActivityAlert?.Invoke(this, new ActivityAlert { Subject = "Idle kiosk", Body = "No touch for 10 minutes" });
        }
    }
}
