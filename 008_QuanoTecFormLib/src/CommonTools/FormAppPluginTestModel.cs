/*
 * Backs the plugin test dialog by holding up to eight parameter texts (ParamVal0–ParamVal7) plus
 * the plugin version. It fills those texts from the test method's declared defaults and converts
 * them to typed arguments from each parameter's type name. It then invokes the test method
 * statically through reflection and reports a ZmReturnMsg result as status text plus JSON.
 * InitByPlugin must run before LoadInitData or testWin, because both dereference
 * sysAppPlugin.TestMethod. Parameters beyond the eighth have no text slot: their defaults are
 * dropped and their value is read as null.
 */
using System;
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;
using CPF;
using CPF.Controls;
using CPF.Drawing;
using CPF.Shapes;
using CPF.Mvvm;
using QuanoTec.Util;
using QuanoTec.AppTools;
using QuanoTec.Toolkit;
using System.ComponentModel;
using DallaRen.Native;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Formula;
using System.Runtime.InteropServices;
namespace QuanoTec.FormLib.CommonTools
{
    class FormAppPluginTestModel: CpfObject
    {

        #region 文本框变化部分

        
        internal string ParamVal0
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
     

        internal string ParamVal1
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal string ParamVal2
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal string ParamVal3
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal string ParamVal4
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal string ParamVal5
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal string ParamVal6
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal string ParamVal7
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal string Version
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        #endregion


        /// <summary>
        /// Plain auto-property, not kept in the GetValue/SetValue store used by the bindable
        /// properties above.
        /// </summary>
        [NotCpfProperty]
        internal ZmPluginAssembly sysAppPlugin
        {
            get;
            set;
        }


        internal void closeWin(CPF.Controls.Window win)
        {
            win.Close();
        }

        /// <summary>
        /// Builds one argument per declared parameter in order, so parameter i is always read from
        /// ParamVal{i}. The argument count must match the method's parameter count; otherwise
        /// Invoke throws, and the catch below reports it.
        /// </summary>
        internal void testWin(CPF.Controls.Window win)
        {
            MemberNote memberNote = this.sysAppPlugin.TestMethod.MemberNoteInfo;
            int index = 0;
         
            List<object> paramVallist = new List<object>();
 
            foreach (ParameterNote pp in memberNote.Parameters)
            {
                string paramType = pp.Type;
                bool flag = AddParamValue(paramVallist, paramType, index);
                if (!flag)
                {
                    return ;
                }
                ++index;
            }

            int ccount = paramVallist.Count;
            int assemblyCount = AppEnvironment.GetLoadedAssemblyLocationList().Count;
            Architecture ps = RuntimeInformation.ProcessArchitecture;
            String dec = RuntimeInformation.FrameworkDescription;
            try
            {
                // Passing null as the target means the test method must be static. An exception
                // thrown inside the plugin arrives wrapped in TargetInvocationException, whose
                // Message is the generic reflection text, so the plugin's own message sits in
                // InnerException.
                var resp = this.sysAppPlugin.TestMethod.Methodinfo.Invoke(null, paramVallist.ToArray());
                // Any other return value, including null from a void method, gets the
                // type-mismatch message.
                if (resp != null && resp is ZmReturnMsg)
                {
                    ZmReturnMsg ps2 = (ZmReturnMsg)resp;
                    // The status prefix comes from IsStatusOk and is followed directly by the JSON
                    // of the whole return message.
                    String resultText = ps2.IsStatusOk() ? "测试成功！" : "测试失败！";
                    String resultJson = JsonHelper.HashToJson(ps2);
                    MessageBox.Show(resultText+resultJson);
                    
                }
                else
                {
                    MessageBox.Show("返回值类型不符合要求或者无返回值");
                }
             
               
            }
            catch (Exception ex)
            {

                MessageBox.Show("测试过程中发生了异常："+ex.Message);
            }
        }
        /// <summary>
        /// Type names are matched case-sensitively as written. "Int"/"Int32" become int,
        /// "Int64"/"Long" become long and "Float"/"Double" become double, while any other name,
        /// e.g. "String" or lowercase "int", passes the raw text, which may be null.
        /// </summary>
        private bool AddParamValue(List<object> paramVallist, string paramType, int index)
        {
             string value = this.GetValueByIndex(index);
     
            switch (paramType)
            {
                case "Int":
                case "Int32":
                    paramVallist.Add(ZmUtil.toInt(value));
                    break;
                case "Int64":
                case "Long":
                    paramVallist.Add(ZmUtil.toLong(value));
                    break;

                case "Float":
                case "Double":
                    paramVallist.Add(ZmUtil.toDouble(value));
                    break;
                // Example: "True" or "TRUE" (via ToLower) and "1" give true, while "yes", "0", an
                // empty string or null give false.
                case "Bool":
                case "Boolean":
                    bool bol = false;
                    if(!string.IsNullOrEmpty(value))
                    {
                        if(value.ToLower() == "true" || value == "1")
                        { 
                            bol = true;
                        }
                    }
                    paramVallist.Add(bol);
                    break;
                default:
                    paramVallist.Add(value);
                    break;
            }

            return true;
        }
        /// <summary>
        /// Maps index 0–7 to ParamVal0–ParamVal7; any other index yields null.
        /// </summary>
        private string GetValueByIndex(int index)
        {
            switch (index)
            { 
                case 0:
                    return this.ParamVal0;
                case 1:
                    return this.ParamVal1;
                case 2:
                    return this.ParamVal2;
                case 3:
                    return this.ParamVal3;
                case 4:
                    return this.ParamVal4;
                case 5:
                    return this.ParamVal5;
                case 6:
                    return this.ParamVal6;
                case 7:
                    return this.ParamVal7;
                default:
                    return null;
            }
        }


        /// <summary>
        /// Stores the plugin for the later LoadInitData and testWin calls and copies its Version
        /// for display.
        /// </summary>
        internal void InitByPlugin(ZmPluginAssembly sysAppPlugin)
        {
            this.sysAppPlugin = sysAppPlugin;
            this.Version = sysAppPlugin.Version;
        }

        /// <summary>
        /// Null or empty defaults become "", so each text box starts blank rather than unset.
        /// Parameters at index 8 and above are skipped by initValueByIndex.
        /// </summary>
        internal void LoadInitData()
        {
            MemberNote memberNote = this.sysAppPlugin.TestMethod.MemberNoteInfo;
            int index = 0;
            foreach (ParameterNote pp in memberNote.Parameters)
            {
                this.initValueByIndex(index,String.IsNullOrEmpty(pp.DefaultValue)?"":pp.DefaultValue);
                ++index;
            }
        }

        /// <summary>
        /// Mirror of GetValueByIndex for writing; indexes outside 0–7 are ignored.
        /// </summary>
        private void initValueByIndex(int index, string defaultValue)
        {
            switch (index)
            {
                case 0:
                    this.ParamVal0 = defaultValue;
                    break;
                case 1:
                    this.ParamVal1 = defaultValue;
                    break;
                case 2:
                    this.ParamVal2 = defaultValue;
                    break;
                case 3:
                    this.ParamVal3 = defaultValue;
                    break;
                case 4:
                    this.ParamVal4 = defaultValue;
                    break;
                case 5:
                    this.ParamVal5 = defaultValue;
                    break;
                case 6:
                    this.ParamVal6 = defaultValue;
                    break;
                case 7:
                    this.ParamVal7 = defaultValue;
                    break;
                default:
                    break;
            }
        }
    }
}
