/*
 * Model holding a project's local-file settings: the project id, a local path and two switches,
 * one for listening to local file changes and one for loading from the local path at startup.
 * FormHash and ToHash extend the base conversion with these four values under the same four keys.
 * Each calls the base first, so the inherited fields are handled before these are added.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Sys.Model
{
    public class SysProjectLocal : ModelBase
    {
        private int _ProjectId;

        /// <summary>
        /// 是否开启监听本地文件修改
        /// </summary>
        private bool _IsListen;

        /// <summary>
        /// 启动时是否本地加载文件
        /// </summary>
        private bool _StartLocalPath;

        /// <summary>
        /// 本地文件地址
        /// </summary>
        private string _LocalPath;

        public int ProjectId
        {
            get { return _ProjectId; }
            set { _ProjectId = value; }
        }

        public bool IsListen
        {
            get { return _IsListen; }
            set { _IsListen = value; }
        }

        public bool StartLocalPath
        {
            get { return _StartLocalPath; }
            set { _StartLocalPath = value; }
        }

        public string LocalPath
        {
            get { return _LocalPath; }
            set { _LocalPath = value; }
        }

        public SysProjectLocal()
            : base()
        {
        }

        /// <summary>
        /// Reads the keys ToHash writes; keep both methods' key lists identical when adding a
        /// field.
        /// </summary>
        public override void FormHash(ZmHash hash)
        {
            base.FormHash(hash);
            ProjectId = hash.GetIntValue(ResourceKeys.apxq());
            LocalPath = hash.GetStringValue(ResourceKeys.borj());
            IsListen = hash.GetBoolValue(ResourceKeys.bork());
            StartLocalPath = hash.GetBoolValue(ResourceKeys.borl());
        }


        public override void ToHash(ZmHash hash)
        {
            base.ToHash(hash);
            hash.SetValue(ResourceKeys.apxq(), ProjectId);
            hash.SetValue(ResourceKeys.borj(), LocalPath);
            hash.SetValue(ResourceKeys.bork(), IsListen);
            hash.SetValue(ResourceKeys.borl(), StartLocalPath);
        }
    }
}
