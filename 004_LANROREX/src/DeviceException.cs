using System;

namespace LANROREX
{
    // Thrown when device exception found
    public class DeviceException : Exception
    {
        /// <summary>
        /// Carries only a message; no inner exception is kept.
        /// </summary>
        public DeviceException(string message)
        : base(message)
        {
        }

    }
}
