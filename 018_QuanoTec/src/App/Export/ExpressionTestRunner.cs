/*
 * Parses each of six fixed sample expressions with ExpressionParser and prints the input and the
 * tree's rendering to the console. A parse failure is caught for that sample alone and printed
 * with its message, and the loop moves on to the next sample.
 */
using Core2;
namespace App.Export
{
    internal class ExpressionTestRunner
    {
        public static void RunExpressionSamples()
        {
            string[] testCases = { FlowKeys.bazz(), FlowKeys.bbaa(), FlowKeys.bbab(), FlowKeys.bbac(), FlowKeys.bbad(), FlowKeys.bbae() };

            foreach (string expr in testCases)
            {
                try
                {
                    QuanoTec.Toolkit.Test.ExpressionParser parser = new QuanoTec.Toolkit.Test.ExpressionParser(expr);
                    QuanoTec.Toolkit.Test.ExpressionNode node = parser.Parse();

                    System.Console.WriteLine(FlowKeys.bbaf() + expr);
                    System.Console.WriteLine(FlowKeys.bbag() + node.ToString());
                    System.Console.WriteLine();
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine(FlowKeys.bbah() + expr + FlowKeys.bbai() + ex.Message);
                    System.Console.WriteLine();
                }
            }
        }
    }
}
