/*
 * Holds one template parameter description and fills it from a JSON object. The key entry becomes
 * the template name, and the type and return-class entries pick ParamType and PropType. The name
 * or field-id entry sets the inherited Name. ParsePropType maps a text value to a TemplatePropType
 * on its own and is not used by ReadJson.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using Newtonsoft.Json.Linq;
using QuanoTec.Sys.Model;
using Newtonsoft.Json;

namespace App.Localization
{
    /// <summary>
    /// 系统模板
    /// </summary>
    [XmlRoot("SysTemplateValues")]
    [Serializable()]
    internal class TemplateValues : BasicModelBase
    {
        /// <summary>
        /// 模板参数值
        /// </summary>
        private String _TemplateValues;

        internal String GetTemplateName()
        {
            return _TemplateValues;
        }

        internal void SetTemplateName(String value)
        {
            _TemplateValues = value;
        }

        internal TemplateParamType ParamType;
        /// <summary>
        /// Starts as Hash, so an object with no return-class entry is read as Hash.
        /// </summary>
        internal TemplatePropType PropType = TemplatePropType.Hash;
        /// <summary>
        /// Walks the properties in document order. Unknown names are ignored, and members without a
        /// matching property keep their previous values.
        /// </summary>
        internal void ReadJson(JObject obj)
        {
            foreach (var item in obj.Properties())
            {
                switch (item.Name)
                {
                    case PropConst.CONST_KEY:
                        this.SetTemplateName((String)obj.GetValue(item.Name));
                        break;
                    case PropConst.CONST_TYPE:
                        var typeValue = (String)obj.GetValue(item.Name);
                        // Only the value or param type text sets Param; any other type text leaves
                        // ParamType unchanged rather than resetting it.
                        if (typeValue == PropConst.CONST_VALUE 
                            || typeValue == PropConst.CONST_PARAM)
                        {
                            ParamType = TemplateParamType.Param;
                        }
                        break;
                    case PropConst.CONST_RETURNCLASS:
                        var returnClassValue = (String)obj.GetValue(item.Name);
                        // An empty return class, or the value or string class, gives Hash; any
                        // other class name gives Prop.
                        if (String.IsNullOrEmpty(returnClassValue)
                            || returnClassValue == PropConst.CONST_VALUE
                            || returnClassValue == PropConst.CONST_STRING)
                        {
                            PropType = TemplatePropType.Hash;
                        }
                        else
                        {
                            PropType = TemplatePropType.Prop;
                        }
                        break;
                    case PropConst.CONST_NAME:
                    // Both names write the same Name, so when both appear the later property in
                    // the object wins.
                    case PropConst.CONST_FIELDID:
                        this.Name = (String)obj.GetValue(item.Name);
                        break;
                    default:                        
                        break;
                }
            }
        }

        internal static TemplatePropType ParsePropType(String s)
        {
            if (!String.IsNullOrEmpty(s))
            {
                if (s.Trim().ToLower() == PropConst.CONST_HASH)
                {
                    return TemplatePropType.Prop;
                }
            }
            return TemplatePropType.Hash;
        }


    }
}
