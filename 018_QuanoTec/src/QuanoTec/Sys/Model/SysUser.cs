/*
 * Holds one system user and moves its values to and from IGetData/ISetData, each property under
 * the same PropConst key in both directions. Both methods first let the base class handle its own
 * values. String values pass through TextHelper.TrimOrNull on set. IsLocked is excluded from XML
 * and from ReadData/WriteData, so it lives only in memory and starts false.
 */
using System;
using System.Xml.Serialization;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.framework;
using Storage;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 系统用户
    /// </summary>
    [XmlRoot("SysUser")]
    [Serializable()]
    public class SysUser : RemarkModelBase
    {
        private String _LoginName;
        /// <summary>
        /// 登录用户名
        /// </summary>
        [XmlAttribute]
        internal String LoginName
        {
            get { return _LoginName; }
            set { _LoginName = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// Not read or written by ReadData/WriteData and ignored by XML serialisation, so each new
        /// instance starts with false.
        /// </summary>
        private Boolean _IsUserNeedChangePassword = false;
        [XmlIgnore]
        internal Boolean IsLocked
        {
            get { return _IsUserNeedChangePassword; }
            set { _IsUserNeedChangePassword = value; }
        }
        //密码
        private String _PassWord;
        [XmlAttribute]
        internal String DisplayName
        {
            get { return _PassWord; }
            set { _PassWord = TextHelper.TrimOrNull(value); }
        }

        private Boolean _IsSuper;
        /// <summary>
        /// 是否超级管理员
        /// </summary>
        [XmlAttribute]
        public Boolean IsSuper
        {
            get { return _IsSuper; }
            set { _IsSuper = value; }
        }

        private String _LoseDate;
        /// <summary>
        /// 失去权限日期
        /// </summary>
        [XmlAttribute]
        internal String Phone
        {
            get { return _LoseDate; }
            set { _LoseDate = TextHelper.TrimOrNull(value); }
        }

        private String _UserID;
        /// <summary>
        /// 用户编号
        /// </summary>
        [XmlAttribute]
        public String UserID
        {
            get { return _UserID; }
            set { _UserID = TextHelper.TrimOrNull(value); }
        }

       
        /// <summary>
        /// Inherited values are read first. Each property is then overwritten with whatever d
        /// returns for its key, even when that is empty.
        /// </summary>
        internal override void ReadData(IGetData d)
        {
            base.ReadData(d);
            LoginName = d.GetStringValue(PropConst.CONST_USERNAME);
            DisplayName = d.GetStringValue(PropConst.CONST_PASSWORD);
            IsSuper = d.GetBoolValue(PropConst.CONST_ISSUPER);
            Phone = d.GetStringValue(PropConst.CONST_LOSEDATE);
            UserID = d.GetStringValue(PropConst.CONST_USERID);
            // Remark7 is read under PropConst.CONST_DEFAULTPROJECTID, and WriteData writes it back
            // under the same key.
            Remark7 = d.GetStringValue(PropConst.CONST_DEFAULTPROJECTID);
        }
        internal override void WriteData(ISetData d)
        {
            base.WriteData(d);
            d.SetValue(PropConst.CONST_USERNAME, LoginName);
            d.SetValue(PropConst.CONST_PASSWORD, DisplayName);
            d.SetValue(PropConst.CONST_ISSUPER, IsSuper);
            d.SetValue(PropConst.CONST_LOSEDATE, Phone);
            d.SetValue(PropConst.CONST_USERID, UserID);
            d.SetValue(PropConst.CONST_DEFAULTPROJECTID, Remark7);
        }

        /// <summary>
        /// Declared after ReadData and WriteData, but both of them handle it.
        /// </summary>
        private String _DefaultProjectID;
        /// <summary>
        /// 默认项目组
        /// </summary>
        [XmlAttribute]
        internal String Remark7 
        {
            get { return _DefaultProjectID; }
            set { _DefaultProjectID = TextHelper.TrimOrNull(value); }
        }

    }
}
