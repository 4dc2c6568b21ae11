namespace QuanoTec.TestLib
{
    /// <summary>
    /// 断言: the checks the script and razor test runs report through (implemented by the form tool's AssertTest).
    /// </summary>
    public interface IAssertTest
    {
        void AreEqual(object expected, object actual);

        void IsNotNull(object value);
    }
}
