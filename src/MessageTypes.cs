namespace DatabaseService
{
    /// <summary>
    /// Kinds of stored message; alerts are stored as Email.
    /// </summary>
    public enum MessageTypes
    {
        Email
    }
}
