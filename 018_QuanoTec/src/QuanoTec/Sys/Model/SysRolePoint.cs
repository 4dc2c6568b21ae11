/*
 * Model for one role point within a project and app, with Java-style get/set method pairs over
 * private fields, a typed view of the level code and several auto-properties. It converts to and
 * from key/value hashes through two parallel pairs: FormHash/ToHash over ZmHash, and
 * readFormData/writeToData over IGetData/ISetData. All four call the base version first, then
 * handle the same twenty-one values under the same ResourceKeys keys. A field added to the class
 * must be added to all four with a matching key, or one conversion path silently loses it.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Sys.Model
{
    public class SysRolePoint : CusModel
    {
        /// <summary>
        /// Each code field (_FunType, _GenType, _LevelType) has a separate _text field, and nothing
        /// in this class keeps a code and its text in step.
        /// </summary>
        private int _AppId;
        private string _AppKey;
        private int _FunType;
        private string _FunType_text;
        private int _GenType;
        private string _GenType_text;
        private int _LevelType;
        private string _LevelType_text;
        private string _Name;
        private string _Note;
        private int _PointId;
        private int _ProjectId;
        private string _Title;

        public int getAppId()
        {
            return _AppId;
        }

        public void setAppId(int pAppId)
        {
            _AppId = pAppId;
        }

        public string getAppKey()
        {
            return _AppKey;
        }

        public void setAppKey(string pAppKey)
        {
            _AppKey = pAppKey;
        }

        public int getFunType()
        {
            return _FunType;
        }

        public void setFunType(int pFunType)
        {
            _FunType = pFunType;
        }

        public string getFunType_text()
        {
            return _FunType_text;
        }

        public void setFunType_text(string pFunType_text)
        {
            _FunType_text = pFunType_text;
        }

        public int getGenType()
        {
            return _GenType;
        }

        public void setGenType(int pGenType)
        {
            _GenType = pGenType;
        }

        public string getGenType_text()
        {
            return _GenType_text;
        }

        public void setGenType_text(string pGenType_text)
        {
            _GenType_text = pGenType_text;
        }

        public int getLevelType()
        {
            return _LevelType;
        }

        public void setLevelType(int pLevelType)
        {
            _LevelType = pLevelType;
        }

        /// <summary>
        /// A cast view over _LevelType, not a separate field: setLevelType(2) makes this return
        /// (ProjectLevelType)2, and setting it changes getLevelType() too. An integer with no
        /// matching enum member casts without error, and _LevelType_text is left as it was.
        /// </summary>
        public ProjectLevelType ProjectLevelType
        {
            get { return (ProjectLevelType)_LevelType; }
            set { _LevelType = (int)value; }
        }

        public string getLevelType_text()
        {
            return _LevelType_text;
        }

        public void setLevelType_text(string pLevelType_text)
        {
            _LevelType_text = pLevelType_text;
        }

        public string getName()
        {
            return _Name;
        }

        public void setName(string pName)
        {
            _Name = pName;
        }

        public string getNote()
        {
            return _Note;
        }

        public void setNote(string pNote)
        {
            _Note = pNote;
        }

        public int getPointId()
        {
            return _PointId;
        }

        public void setPointId(int pPointId)
        {
            _PointId = pPointId;
        }

        public int getProjectId()
        {
            return _ProjectId;
        }

        public void setProjectId(int pProjectId)
        {
            _ProjectId = pProjectId;
        }

        public string getTitle()
        {
            return _Title;
        }

        public void setTitle(string pTitle)
        {
            _Title = pTitle;
        }

        /// <summary>
        /// Fields start at 0 or null until a setter or one of the hash-reading methods fills them.
        /// </summary>
        public SysRolePoint()
            : base()
        {

        }

        /// <summary>
        /// These eight auto-properties are carried by the four hash methods below, each under its
        /// own key from brzy() through bsaf(), and default to 0 or null.
        /// </summary>
        public int ComplicatedType { get; set; }

        public int TypeDataType { get; set; }

        public int CategoryDataType { get; set; }

        public int LevelDataType { get; set; }

        public int UcHomeType { get; set; }

        public int ModifyPwdType { get; set; }

        public int RegisterType { get; set; }

        public string InitJsonConfig { get; set; }

        /// <summary>
        /// Fills every field from a ZmHash after the base reads its own keys. The keys mirror
        /// ToHash one for one, so a value ToHash writes is read back from the same key here.
        /// </summary>
        public override void FormHash(ZmHash hash)
        {
            base.FormHash(hash);
            // Assigns the backing fields directly, bypassing the set methods, while the
            // auto-properties from ComplicatedType on are assigned through their setters.
            _AppId = hash.GetIntValue(ResourceKeys.aypr());
            _AppKey = hash.GetStringValue(ResourceKeys.bcsf());
            _FunType = hash.GetIntValue(ResourceKeys.asuq());
            _FunType_text = hash.GetStringValue(ResourceKeys.asur());
            _GenType = hash.GetIntValue(ResourceKeys.asut());
            _GenType_text = hash.GetStringValue(ResourceKeys.asuu());
            _LevelType = hash.GetIntValue(ResourceKeys.asuw());
            _LevelType_text = hash.GetStringValue(ResourceKeys.asux());
            // _Name uses ajsv(), the same key SysTask uses for its name, so both types write that
            // value under one entry name.
            _Name = hash.GetStringValue(ResourceKeys.ajsv());
            _Note = hash.GetStringValue(ResourceKeys.akso());
            _PointId = hash.GetIntValue(ResourceKeys.brzx());
            // _ProjectId uses azli(), the key SysTask also uses for its project id and that
            // SysTask.prop.ape resolves to.
            _ProjectId = hash.GetIntValue(ResourceKeys.azli());
            _Title = hash.GetStringValue(ResourceKeys.ajwu());
            ComplicatedType = hash.GetIntValue(ResourceKeys.brzy());
            TypeDataType = hash.GetIntValue(ResourceKeys.brzz());
            CategoryDataType = hash.GetIntValue(ResourceKeys.bsaa());
            LevelDataType = hash.GetIntValue(ResourceKeys.bsab());
            UcHomeType = hash.GetIntValue(ResourceKeys.bsac());
            ModifyPwdType = hash.GetIntValue(ResourceKeys.bsad());
            RegisterType = hash.GetIntValue(ResourceKeys.bsae());
            InitJsonConfig = hash.GetStringValue(ResourceKeys.bsaf());
        }



        /// <summary>
        /// Writes the same keys FormHash reads, base first; the int codes and their _text values go
        /// in as separate entries.
        /// </summary>
        public override void ToHash(ZmHash hash)
        {
            base.ToHash(hash);
            hash.SetValue(ResourceKeys.aypr(), _AppId);
            hash.SetValue(ResourceKeys.bcsf(), _AppKey);
            hash.SetValue(ResourceKeys.asuq(), _FunType);
            hash.SetValue(ResourceKeys.asur(), _FunType_text);
            hash.SetValue(ResourceKeys.asut(), _GenType);
            hash.SetValue(ResourceKeys.asuu(), _GenType_text);
            hash.SetValue(ResourceKeys.asuw(), _LevelType);
            hash.SetValue(ResourceKeys.asux(), _LevelType_text);
            hash.SetValue(ResourceKeys.ajsv(), _Name);
            hash.SetValue(ResourceKeys.akso(), _Note);
            hash.SetValue(ResourceKeys.brzx(), _PointId);
            hash.SetValue(ResourceKeys.azli(), _ProjectId);
            hash.SetValue(ResourceKeys.ajwu(), _Title);
            hash.SetValue(ResourceKeys.brzy(), ComplicatedType);
            hash.SetValue(ResourceKeys.brzz(), TypeDataType);
            hash.SetValue(ResourceKeys.bsaa(), CategoryDataType);
            hash.SetValue(ResourceKeys.bsab(), LevelDataType);
            hash.SetValue(ResourceKeys.bsac(), UcHomeType);
            hash.SetValue(ResourceKeys.bsad(), ModifyPwdType);
            hash.SetValue(ResourceKeys.bsae(), RegisterType);
            hash.SetValue(ResourceKeys.bsaf(), InitJsonConfig);

        }

        /// <summary>
        /// Same field list and keys as FormHash, but reads from any IGetData source instead of a
        /// ZmHash; keep the two in step.
        /// </summary>
        public override void readFormData(IGetData hash)
        {
            base.readFormData(hash);
            _AppId = hash.GetIntValue(ResourceKeys.aypr());
            _AppKey = hash.GetStringValue(ResourceKeys.bcsf());
            _FunType = hash.GetIntValue(ResourceKeys.asuq());
            _FunType_text = hash.GetStringValue(ResourceKeys.asur());
            _GenType = hash.GetIntValue(ResourceKeys.asut());
            _GenType_text = hash.GetStringValue(ResourceKeys.asuu());
            _LevelType = hash.GetIntValue(ResourceKeys.asuw());
            _LevelType_text = hash.GetStringValue(ResourceKeys.asux());
            _Name = hash.GetStringValue(ResourceKeys.ajsv());
            _Note = hash.GetStringValue(ResourceKeys.akso());
            _PointId = hash.GetIntValue(ResourceKeys.brzx());
            _ProjectId = hash.GetIntValue(ResourceKeys.azli());
            _Title = hash.GetStringValue(ResourceKeys.ajwu());
            ComplicatedType = hash.GetIntValue(ResourceKeys.brzy());
            TypeDataType = hash.GetIntValue(ResourceKeys.brzz());
            CategoryDataType = hash.GetIntValue(ResourceKeys.bsaa());
            LevelDataType = hash.GetIntValue(ResourceKeys.bsab());
            UcHomeType = hash.GetIntValue(ResourceKeys.bsac());
            ModifyPwdType = hash.GetIntValue(ResourceKeys.bsad());
            RegisterType = hash.GetIntValue(ResourceKeys.bsae());
            InitJsonConfig = hash.GetStringValue(ResourceKeys.bsaf());
        }
        /// <summary>
        /// Mirror of ToHash for any ISetData target; a change to one key list must be repeated
        /// here, in ToHash, FormHash and readFormData.
        /// </summary>
        public override void writeToData(ISetData hash)
        {
            base.writeToData(hash);
            hash.SetValue(ResourceKeys.aypr(), _AppId);
            hash.SetValue(ResourceKeys.bcsf(), _AppKey);
            hash.SetValue(ResourceKeys.asuq(), _FunType);
            hash.SetValue(ResourceKeys.asur(), _FunType_text);
            hash.SetValue(ResourceKeys.asut(), _GenType);
            hash.SetValue(ResourceKeys.asuu(), _GenType_text);
            hash.SetValue(ResourceKeys.asuw(), _LevelType);
            hash.SetValue(ResourceKeys.asux(), _LevelType_text);
            hash.SetValue(ResourceKeys.ajsv(), _Name);
            hash.SetValue(ResourceKeys.akso(), _Note);
            hash.SetValue(ResourceKeys.brzx(), _PointId);
            hash.SetValue(ResourceKeys.azli(), _ProjectId);
            hash.SetValue(ResourceKeys.ajwu(), _Title);
            hash.SetValue(ResourceKeys.brzy(), ComplicatedType);
            hash.SetValue(ResourceKeys.brzz(), TypeDataType);
            hash.SetValue(ResourceKeys.bsaa(), CategoryDataType);
            hash.SetValue(ResourceKeys.bsab(), LevelDataType);
            hash.SetValue(ResourceKeys.bsac(), UcHomeType);
            hash.SetValue(ResourceKeys.bsad(), ModifyPwdType);
            hash.SetValue(ResourceKeys.bsae(), RegisterType);
            hash.SetValue(ResourceKeys.bsaf(), InitJsonConfig);
        }
    }
}
