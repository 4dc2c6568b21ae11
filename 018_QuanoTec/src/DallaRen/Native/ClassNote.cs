/*
 * Class note holding a NoteType value and sample text in Sample, plus helpers that set the
 * inherited TypePackage to one of four fixed package names: framework, util, db or webpage. Each
 * helper overwrites any earlier value, so the last call wins.
 */
namespace DallaRen.Native
{
    public class ClassNote : BaseNote
    {
        /// <summary>
        /// Backing store for Sample; null until assigned.
        /// </summary>
        string itext;

        public ClassNoteType NoteType;

        /// <summary>类型所在的包为框架包</summary>
        internal void SetTypePackageFramework()
        {
            TypePackage = "com.jalvanix.ixritec.appcom.common.framework";
        }

        /// <summary>类型所在的包为工具包</summary>
        internal void SetTypePackageUtil()
        {
            TypePackage = "com.jalvanix.ixritec.appcom.common.util";
        }

        /// <summary>类型所在的包为数据库包</summary>
        internal void SetTypePackageDb()
        {
            TypePackage = "com.jalvanix.ixritec.appcom.common.db";
        }

        /// <summary>类型所在的包为页面包</summary>
        internal void SetTypePackageWebpage()
        {
            TypePackage = "com.jalvanix.ixritec.appcom.common.webpage";
        }

        public string Sample {
            get {
                return itext;
                  
            }
            set {
                itext = value;
            }
        }
    }


    
}
