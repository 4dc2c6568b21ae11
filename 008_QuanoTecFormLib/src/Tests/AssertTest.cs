/*
 * Reports assertion results through windows: AreEqual compares with object.Equals and shows a
 * message on mismatch, while IsNotNull reports a null or opens a FormShow window whose model is
 * filled with the value.
 */
using QuanoTec.TestLib;

namespace QuanoTec.FormLib.Tests
{
    public class AssertTest : IAssertTest
    {
        public void AreEqual(object expected, object actual)
        {
            if (!Equals(expected, actual))
            {
                CPF.Controls.MessageBox.Show("AreEqual Fail!" + (expected == null ? null : expected.ToString()));
            }
        }

        public void IsNotNull(object value)
        {
            if (value == null)
            {
                CPF.Controls.MessageBox.Show("IsNotNull Fail!");
                return;
            }
            // The model is loaded and filled before it becomes the window's data and command
            // context.
            FormShowModel model = new FormShowModel();
            model.Load();
            model.SetFileValue(value);
            var win = new FormShow
            {
                DataContext = model,
                CommandContext = model
            };
            win.Show();
        }
    }
}
