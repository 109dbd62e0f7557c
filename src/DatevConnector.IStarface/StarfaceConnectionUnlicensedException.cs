/*
 * Plain exception type with a parameterless and a message constructor, nothing more.
 */
using System;

namespace DatevConnector.IStarface
{
    public class StarfaceConnectionUnlicensedException : Exception
    {
        public StarfaceConnectionUnlicensedException() { }
        public StarfaceConnectionUnlicensedException(string message) : base(message) { }
    }
}
