/*
 * Logging contract with one method recording an exception alongside a message.
 */
using System;

namespace BelraTix.server
{
    public interface ILogger
    {
        void LogError(Exception ex, string message);
    }
}
