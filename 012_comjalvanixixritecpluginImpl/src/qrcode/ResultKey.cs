namespace com.jalvanix.ixritec.pluginImpl.qrcode
{
    /// <summary>
    /// Keys of a result tree node: its text and its list of child nodes, as the menu tree
    /// (SysMenuController.GetTreeHash) writes them.
    /// </summary>
    public class ResultKey
    {
        public const string label = "name";
        public const string child = "children";
    }
}
