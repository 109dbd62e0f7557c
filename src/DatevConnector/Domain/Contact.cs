namespace DatevConnector.Domain
{
    /// <summary>
    /// A party a call may belong to; Source names where it was found (see CallDataSource), and
    /// institutionId is the DATEV recipient's id.
    /// </summary>
    public class Contact
    {
        public string Id { get; set; } = string.Empty;
        public string institutionId { get; set; }
        public string Name { get; set; }
        public string Source { get; set; }

        public override string ToString()
        {
            return string.Format("{0} ({1})", Name, Source);
        }
    }

    public static class CallDataSource
    {
        public const string Datev = "DATEV_Adressaten";
        public const string Starface = "STARFACE";
    }

    public enum CallDirection
    {
        Incoming,
        Outgoing
    }

    public enum CallState
    {
        Offered,
        Active,
        Finished
    }
}
