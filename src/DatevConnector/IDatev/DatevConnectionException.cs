/*
 * DatevController throws this exception when COM registration, revocation, lookup or notification
 * fails.
 */
using System;

namespace DatevConnector.IDatev
{
    public class DatevConnectionException : Exception
    {
        public DatevConnectionException()
        {
        }

        public DatevConnectionException(String message)
            : base(message)
        {
        }

    }
}
