using System;

namespace Sebarf.Diagnostics.Interfaces
{
    public static class Check
    {
        /// <summary>
        /// Throws an exception with the given message when the condition is false.
        /// </summary>
        public static void AssertException(bool condition, string message)
        {
            if (!condition)
            {
                throw new Exception(message);
            }
        }
    }
}
