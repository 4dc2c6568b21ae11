/*
 * Word plugin contract: Hello returns text, and Export takes a path, a name and ZmHash data.
 */
namespace com.jalvanix.ixritec.plugin.word
{
    public interface IWord
    {
        public string Hello();
        public void Export(string path, string name, appcom.common.framework.ZmHash docData);
    }
}
