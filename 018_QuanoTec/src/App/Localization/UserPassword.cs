/*
 * Carries the current, new and confirmation passwords of a password change. It moves them to and
 * from IGetData/ISetData under three PropConst keys, after the base class has read or written its
 * own values. The three values are stored exactly as given, without the trimming other models
 * apply.
 */
using System;
using QuanoTec.Sys.Model;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;

namespace App.Localization
{
    /// <summary>
    /// 用户密码
    /// </summary>
    [XmlRoot("SysUserPassword")]
    [Serializable()]
    internal class UserPassword : BasicModelBase
    {
        private String _CurrentData;
        /// <summary>
        /// 当前密码
        /// </summary>
        [XmlAttribute]
        internal String OldPassword { 
            get { return _CurrentData; }
            set { _CurrentData = value; }
        }

        private String _NewData;
        /// <summary>
        /// 新密码
        /// </summary>
        [XmlAttribute]
        internal String NewPassword { 
            get { return _NewData; }
            set { _NewData = value; }
        }

        private String _ConfirmNewData;
        /// <summary>
        /// 确认密码
        /// </summary>
        [XmlAttribute]
        internal String ConfirmPassword { 
            get { return _ConfirmNewData; }
            set { _ConfirmNewData = value; }
        }

        internal override void ReadData(IGetData d)
        {
 	        base.ReadData(d);
            // Read and write use the same three keys, so a WriteData followed by ReadData brings
            // all three values back.
            this.OldPassword = d.GetStringValue(PropConst.CONST_CURRENTDATA);
            this.NewPassword = d.GetStringValue(PropConst.CONST_NEWDATA);
            this.ConfirmPassword = d.GetStringValue(PropConst.CONST_CONFIRMNEWASSWORD);
        }

        internal override void WriteData(ISetData d)
        {
 	        base.WriteData(d);
            d.SetValue(PropConst.CONST_CURRENTDATA, this.OldPassword);
            d.SetValue(PropConst.CONST_NEWDATA, this.NewPassword);
            d.SetValue(PropConst.CONST_CONFIRMNEWASSWORD, this.ConfirmPassword);
        }
    }
}
