/*
 * Collects the parameters for one SQL statement as a list of TalreViaParam. Each Add helper builds
 * a parameter and appends it, fixing the data type and key type so callers need not spell them
 * out, and most helpers return the new parameter for further changes. Lookups by name walk the
 * list in order and use the first match. Nothing prevents two parameters with the same name from
 * being added.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace com.jalvanix.ixritec.appcom.common.db
{
    /// <summary>
    /// 封装SQL自定义参数类
    /// </summary>
    public class TalreViaParamList : ZmListBase<TalreViaParam>
    {
        /// <summary>
        /// Adds a plain value parameter with key type 0 and returns nothing.
        /// </summary>
        public void Add(string paramName, object paramValue, string dataType, int lenSize, int precision = 0)
        {
            TalreViaParam p = new TalreViaParam(paramName, paramValue, dataType, lenSize, precision);

            base.Add(p);
        }
        /// <summary>
        /// keyType comes before dataType here, whereas the other Add puts dataType fourth; for
        /// example, Add("id", 5, 3, ZmCommonDataType.INT, 0) makes a key parameter.
        /// </summary>
        public TalreViaParam Add(string paramName, object paramValue, int keyType, string dataType, int lenSize, int precision = 0)
        {
            TalreViaParam p = new TalreViaParam(paramName, paramValue, dataType, lenSize,precision);
            p.KeyType = keyType;
            base.Add(p);
            return p;
        }
        /// <summary>
        /// Shared by the typed helpers below; it behaves the same as the public Add that takes a
        /// key type.
        /// </summary>
        private TalreViaParam AddTyped(string paramName, object paramValue, int keyType, string dataType, int lenSize, int precision)
        {
            TalreViaParam p = new TalreViaParam(paramName, paramValue, dataType, lenSize, precision);
            p.KeyType = keyType;
            base.Add(p);
            return p;
        }
        /// <summary>
        /// Unlike the other helpers, this one also sets inOutType, defaulting to "in", through
        /// TalreViaParam.NewParam.
        /// </summary>
        virtual public TalreViaParam AddParam(string  paramName, object  paramValue, string  dataType, int  lenSize, int  precision,int keyType, string inOutType="in")
        {
            TalreViaParam p = TalreViaParam.NewParam(paramName, paramValue, dataType, lenSize,precision, keyType, inOutType);
            base.Add(p);
            return p;
        }
        /// <summary>
        /// Returns null when no parameter has the name; the comparison is exact and case-sensitive.
        /// </summary>
        virtual public TalreViaParam GetParam(string paramName)
        { 
            foreach (TalreViaParam param in this)
            {
                if (param.ParamName == paramName)
                {
                    return param;
                }
            }

            return null;
        }

        /// <summary>
        /// 添加字符参数
        /// </summary>
        virtual public TalreViaParam AddCharParam(string paramName, object paramValue, int lenSize)
        {
            return  AddTyped(paramName, paramValue, 0, ZmCommonDataType.CHAR, lenSize, 0);
        }

        /// <summary>
        /// 添加字符参数
        /// </summary>
        virtual public TalreViaParam AddStringParam(string paramName, object paramValue, int lenSize)
        {
            return AddTyped(paramName, paramValue, 0, ZmCommonDataType.VARCHAR, lenSize, 0);
        }

        /// <summary>
        /// 添加字符参数
        /// </summary>
        virtual public TalreViaParam AddStringKeyParam(string paramName, object paramValue, int lenSize)
        {
            // Same as AddStringParam except that it uses key type 3.
            return AddTyped(paramName, paramValue, 3, ZmCommonDataType.VARCHAR, lenSize, 0);
        }

        /// <summary>
        /// LOB maps to Blob in SQLiteProvider; lenSize defaults to 0.
        /// </summary>
        virtual public TalreViaParam AddLobParam(string paramName, object paramValue, int lenSize = 0)
        {
            return AddTyped(paramName, paramValue, 0, ZmCommonDataType.LOB, lenSize, 0);
        }
        virtual public TalreViaParam AddIntParam(string paramName, object paramValue)
        {
            return AddTyped(paramName, paramValue, 0, ZmCommonDataType.INT, 0,0);
        }
        virtual public TalreViaParam AddIntKeyParam(string paramName, object paramValue)
        {
            return AddTyped(paramName, paramValue, 3, ZmCommonDataType.INT, 0,0);
        }
        virtual public TalreViaParam AddIntIncrementKeyParam(string paramName, object paramValue)
        {
            return AddTyped(paramName, paramValue, 1, ZmCommonDataType.INT, 0,0);
        }
        virtual public TalreViaParam AddDateTimeParam(string paramName, object paramValue)
        {
            return AddTyped(paramName, paramValue, 0, ZmCommonDataType.DATETIME, 0, 0);
        }
        /// <summary>
        /// Float and double both store NUMERIC with default length 18 and precision 6, which
        /// SQLiteProvider sends as Real.
        /// </summary>
        virtual public TalreViaParam AddFloatParam(string paramName, object paramValue, int lenSize = 18, int precision = 6)
        {
            return AddTyped(paramName, paramValue, 0, ZmCommonDataType.NUMERIC, lenSize, precision);
        }
        virtual public TalreViaParam AddDoubleParam(string paramName, object paramValue, int lenSize = 18, int precision = 6)
        {
            return AddTyped(paramName, paramValue, 0, ZmCommonDataType.NUMERIC, lenSize, precision);
        }
        /// <summary>
        /// Uses the resource decimal type name, which SQLiteProvider also maps to Real.
        /// </summary>
        virtual public TalreViaParam AddDecimalParam(string paramName, object paramValue, int lenSize = 18, int precision = 6)
        {
            return AddTyped(paramName, paramValue, 0, Core2.ResourceKeys.DecimalTypeName(), lenSize, precision);
        }
        virtual public TalreViaParam AddLongParam(string paramName, object paramValue)
        {
            return AddTyped(paramName, paramValue, 0, Core2.ResourceKeys.LongTypeName(), 0, 0);
        }
        virtual public TalreViaParam AddBoolParam(string paramName, object paramValue)
        {
            return AddTyped(paramName, paramValue, 0, Core2.ResourceKeys.BoolTypeName(), 0, 0);
        }

        virtual public TalreViaParam AddTextParam(string paramName, object paramValue)
        {
            // TEXT is not one of SQLiteProvider's mapped names, so like VARCHAR it falls to the
            // Text default.
            return AddTyped(paramName, paramValue, 0, ZmCommonDataType.TEXT, 0, 0);
        }


        /// <summary>
        /// Changes only the first parameter with that name and returns it; when none matches,
        /// nothing is added and null is returned.
        /// </summary>
        virtual public TalreViaParam SetParamValue(string paramName, object paramValue)
        {
            foreach (TalreViaParam param in this)
            {
                if (param.getParamName() == paramName)
                {
                    param.setParamValue(paramValue);
                    return param;
                }
            }

            return null;
        }


        /// <summary>
        /// Null is returned both for a missing name and for a parameter whose value is null;
        /// HasParam tells these two cases apart.
        /// </summary>
        virtual public object GetParamValue(string paramName)
        {
            TalreViaParam p = GetParam(paramName);
            if (p != null) return p.getParamValue();
            return null;
        }

        /// <summary>
        /// 是否已经存在指定名称的参数
        /// </summary>
        /// <param name="paramName">参数名称</param>
        /// <returns>存在返回true</returns>
        virtual public bool HasParam(string paramName)
        {
            foreach (TalreViaParam param in this)
            {
                if (param.getParamName() == paramName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Picks default sizes from the type: VARCHAR, CHAR and LOB get length 50, the decimal name
        /// gets 18 with precision 6, NUMERIC gets 9 with precision 2, and any other type, such as
        /// INT, gets 0 and 0.
        /// </summary>
        virtual public TalreViaParam AddParamByDbTypeDefault(string paramName, string dataType, object paramValue)
        {
            int lenSize = 0;
            int precision = 0;
            if (dataType == ZmCommonDataType.VARCHAR || dataType == ZmCommonDataType.CHAR || dataType == ZmCommonDataType.LOB)
            {
                lenSize = 50;
            }
            else if (dataType == Core2.ResourceKeys.DecimalTypeName())
            {
                lenSize = 18;
                precision = 6;
            }
            else if (dataType == ZmCommonDataType.NUMERIC)
            {
                lenSize = 9;
                precision = 2;
            }
            return AddTyped(paramName, paramValue, 0, dataType, lenSize, precision);
        }
    }
}
