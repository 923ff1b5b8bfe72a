namespace SessionService
{
    /// <summary>
    /// Subject and body of a session activity alert.
    /// </summary>
    public class ActivityAlert
    {
        public string Subject { get; set; }
        public string Body { get; set; }
    }
}
