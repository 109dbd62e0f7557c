/*
 * Exception for missing credentials, a failed connection open or a failed dial.
 */
using System;

namespace DatevConnector.IStarface
{
    public class StarfaceConnectionException : Exception
    {
        public StarfaceConnectionException() { }
        public StarfaceConnectionException(string message) : base(message) { }
    }
}
