/*
 * Describes one SQL parameter: its name, value, type name, length, precision, key kind and
 * direction. Each value can be reached both through a property and through a get/set method pair
 * backed by the same field, so a write through one is read by the other. Providers read DataType
 * and LenSize to choose the driver type, and getParameterDirection turns the direction string into
 * a ParameterDirection.
 */
using System.Data;

namespace com.jalvanix.ixritec.appcom.common.db
{
    public class TalreViaParam
    {
        string paramName;
        string dataType;
        int lenSize;
        int precision;
        object paramValue;
        int keyType;

        /// <summary>
        /// Every constructor leaves this null; only NewParam and the setters assign it, and null
        /// reads as an input parameter.
        /// </summary>
        private string inOutType;

        /// <summary>
        /// 输出类型
        /// </summary>
        /// <returns></returns>
        public string getInOutType()
        {
            return inOutType;
        }
        public void setInOutType(string inoutType) {
            this.inOutType = inoutType;
        }
        public void setInOutTypeOut()
        {
            this.inOutType = Core2.ResourceKeys.InOutTypeOut();
        }
        public void setInOutTypeInOut()
        {
            this.inOutType = Core2.ResourceKeys.InOutTypeInOut();
        }
        /// <summary>
        /// True for both the output and input-output kinds, since either one carries a value back
        /// from the database.
        /// </summary>
        public bool isInOutTypeOut()
        {
            return this.inOutType == Core2.ResourceKeys.InOutTypeInOut() || this.inOutType == Core2.ResourceKeys.InOutTypeOut();
        }
        public virtual string DataType
        {
            set
            {
                dataType = value;
            }

            get
            {
                return dataType;
            }
        }

        public virtual int LenSize
        {
            get { return lenSize; }
            set { this.lenSize = value; }
        }
        public virtual int Precision
        {
            get { return precision; }
            set { precision = value; }
        }

        public virtual string ParamName
        {
            get { return paramName; }
            set { paramName = value; }
        }
        public TalreViaParam()
        {
        }
        public TalreViaParam(string paramName, object paramValue, string dataType, int lenSize, int precision)
        {
            this.paramName = paramName;
            this.dataType = dataType;
            this.lenSize = lenSize;
            this.precision = precision;
            this.paramValue = paramValue;
        }
        public TalreViaParam(string paramName, object paramValue, string dataType, int lenSize)
            : this(paramName, paramValue, dataType, lenSize, 0)
        {
            
        }
        /// <summary>
        /// The three-argument form uses length 0 and precision 0.
        /// </summary>
        public TalreViaParam(string paramName, object paramValue, string dataType)
            : this(paramName, paramValue, dataType, 0)
        {
            
        }
        /// <summary>
        /// The two-argument form defaults to VARCHAR with length 50 and precision 0.
        /// </summary>
        public TalreViaParam(string paramName, object paramValue)
            : this(paramName, paramValue, ZmCommonDataType.VARCHAR, 50)
        {
            
        }
        /// <summary>
        /// This is the only factory that sets key type and direction together; inOutType defaults
        /// to "in".
        /// </summary>
        public static TalreViaParam NewParam(string paramName, object paramValue, string dataType, int lenSize = 0, int precision = 0, int keyType = 0, string inOutType = "in")
        {
             TalreViaParam p = new TalreViaParam(paramName, paramValue, dataType, lenSize, precision);
            p.KeyType = keyType;
            p.setInOutType(inOutType);
            return p;
        }

        public virtual object ParamValue
        {
            get { return paramValue; }
            set { paramValue = value; }
        }
        /// <summary>
        /// Set by TalreViaParamList: 0 for plain values, 3 for key columns and 1 for an increment key.
        /// </summary>
        public int KeyType {
            get { return keyType; }
            set { keyType = value; }
        }
        public int getKeyType()
        {
            return keyType;
        }
        public void setKeyType(int keyType)
        {
            this.keyType = keyType;
        }
        public string getDataType()
        {
            return dataType;
        }

        public void setDataType(string dataType)
        {
            this.dataType = dataType;
        }

        public int getLenSize()
        {
            return lenSize;
        }

        public void setLenSize(int lenSize)
        {
            this.lenSize = lenSize;
        }

        public int getPrecision()
        {
            return precision;
        }

        public void setPrecision(int precision)
        {
            this.precision = precision;
        }

        public string getParamName()
        {
            return paramName;
        }

        public void setParamName(string paramName)
        {
            this.paramName = paramName;
        }

        public object getParamValue()
        {
            return paramValue;
        }

        public void setParamValue(object paramValue)
        {
            this.paramValue = paramValue;
        }

        /// <summary>
        /// The input-output string is checked first; anything that matches neither resource string,
        /// including null, gives Input.
        /// </summary>
        public ParameterDirection getParameterDirection()
        {
            if (this.inOutType == Core2.ResourceKeys.InOutTypeInOut()) return ParameterDirection.InputOutput;
            if (this.inOutType == Core2.ResourceKeys.InOutTypeOut()) return ParameterDirection.Output; 
            return ParameterDirection.Input;
        }
    }
}
