/*
 * Holds an empty hello test and initializer, with an injectable assertion helper.
 */
using QuanoTec.Sys.Global;

namespace QuanoTec.TestLib
{
    public class TestRazor
    {
        public void TestRazorHello()
        {
        }
        public IAssertTest Assert { get; set; }
        public void Initialize()
        {
        }
    }
}
