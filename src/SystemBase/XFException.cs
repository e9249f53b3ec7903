using System;

namespace BRATALOR.SystemBase
{
    /// <summary>
    /// Application exception whose message is meant to be shown to the user.
    /// </summary>
    public class XFException : Exception
    {
        public XFException(String message) : base(message)
        {
        }
    }
}
