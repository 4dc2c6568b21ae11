/*
 * Holds a label dictionary and a list of top-level menus for the side navigation, and turns each
 * top menu into a nested JSON tree. GetJsonList calls GetJsonString once per top menu.
 * GetJsonString calls CreateTreeJSON, which recurses through GetChildren and serializes the tree
 * into a StringBuilder. The results are joined into one JSON array string. TopMenuList must be
 * assigned before TopSelectText or GetJsonList is read, since both call Count on it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;

namespace QuanoTec.WebApp.Models
{
    public class LeftModel
    {
        private Dictionary<string, string> lang;

        public Dictionary<string, string> Lang
        {
            get { return lang; }
            set { lang = value; }
        }
        private List<SysMenu> topMenuList;

        public List<SysMenu> TopMenuList
        {
            get { return topMenuList; }
            set { topMenuList = value; }
        }

        /// <summary>
        /// Label for the first top menu, or a fixed fallback label when the list is empty.
        /// </summary>
        public string TopSelectText
        {
            get
            {
                if (TopMenuList.Count > 0)
                {
                    return TopMenuList[0].Name;
                }
                return "操作";
            }
        }
        /// <summary>
        /// Builds the tree depth-first: every child's JSON is finished before the parent's object
        /// is made, so children keep the order GetChildren returns. Every node is marked with
        /// State.type "closed".
        /// </summary>
        public JSON CreateTreeJSON(SysMenu menu, int level)
        {
            List<JSON> children = new List<JSON>();
            level++;

            foreach (SysMenu sm in menu.GetChildren())
            {
                JSON zt = CreateTreeJSON(sm, level);
                children.Add(zt);
            }
            string target = string.Empty;
            // Tag ends up as State.Target, while the menu's own Target becomes PageUrl.
            target = menu.Tag;
            return new JSON()
                .AddString("SNO", menu.SerialNo)
                .AddString("Name", menu.Name)
                .AddString("PageUrl", menu.Target)
                .AddObject("State", new JSON().AddString("type", "closed").AddEnum("Code", menu.TargetLayout).AddString("Target", target))
                .AddArray("children", children);
        }

        /// <summary>
        /// Serializes one menu tree, the starting menu plus all its descendants, into a single JSON
        /// object string.
        /// </summary>
        public string GetJsonString(SysMenu menu)
        {
            JSON jSON = CreateTreeJSON(menu, 1);
            StringBuilder sb = new StringBuilder();
            jSON.AppendJsonTo(ref sb);
            return sb.ToString();
        }

        /// <summary>
        /// Keeps the order of TopMenuList. An empty list gives "[]", and two menus give
        /// "[{...},{...}]".
        /// </summary>
        public string GetJsonList()
        {
            List<string> jsonList = new List<string>();
            for (int i = 0; i < TopMenuList.Count; i++)
            {
                SysMenu sm = TopMenuList[i];

                jsonList.Add(GetJsonString(sm));
            }
            return "[" + string.Join(',', jsonList) + "]";
        }
    }
}
