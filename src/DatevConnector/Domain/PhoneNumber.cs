using System.Linq;

namespace DatevConnector.Domain
{
    /// <summary>
    /// A phone number in the canonical form in which numbers from STARFACE and from DATEV's master
    /// data match: +49301234 for 0301234, 0049301234 and +49 30 1234. Internal extensions (five
    /// characters or fewer) stay as they are.
    /// </summary>
    public class PhoneNumber
    {
        private static string _countryCode = "49";

        /// <summary>
        /// The country code for national numbers, given as 49, +49 or 0049.
        /// </summary>
        public static string countryCode
        {
            get { return _countryCode; }
            set { _countryCode = value.Trim().TrimStart('+').TrimStart('0'); }
        }

        public string Raw { get; private set; }

        public PhoneNumber(string raw)
        {
            Raw = raw ?? string.Empty;
        }

        public bool IsInternal
        {
            get { return Raw.Length <= 5; }
        }

        public string Number
        {
            get
            {
                if (IsInternal)
                    return Raw;
                string digits = new string(Raw.Where(char.IsDigit).ToArray());
                if (Raw.TrimStart().StartsWith("+"))
                    return "+" + digits;
                if (digits.StartsWith("00"))
                    return "+" + digits.Substring(2);
                if (digits.StartsWith("0"))
                    return "+" + countryCode + digits.Substring(1);
                return digits;
            }
        }

        public override string ToString()
        {
            return Number;
        }
    }
}
