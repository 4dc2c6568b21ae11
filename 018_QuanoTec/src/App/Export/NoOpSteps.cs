/*
 * Holds an empty static placeholder step that performs no work.
 */
namespace App.Export
{
    internal class NoOpSteps
    {

        internal static void EmptyStep()
        {
        }
    }
}
