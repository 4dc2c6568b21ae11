using System;

namespace Services
{
    /// <summary>
    /// Thrown when a template expression uses an operator its operand types do not support.
    /// </summary>
    internal class EvaluationException : Exception
    {
        internal EvaluationException(string message)
            : base(message)
        {
        }
    }
}
