/*
 * Describes one parameter by name, required flag and FunParamType. The shorter constructors chain
 * to the three-argument one, defaulting to not required and FunParamType.None.
 */
using QuanoTec.Sys.GenCode;

namespace DataAccess2
{
    internal class ParamInfo
    {
        internal FunParamType ParamType;
        internal bool IsRequired;
        /// <summary>
        /// 参数名称
        /// </summary>
        internal string Name;

        internal ParamInfo()
        {

        }

        internal ParamInfo(string name) : this(name, false, FunParamType.None)
        {

        }

        internal ParamInfo(string name, bool isRequired) : this(name, isRequired, FunParamType.None)
        {

        }

        internal ParamInfo(string name, bool isRequired, FunParamType type)
        {
            this.Name = name;
            this.IsRequired = isRequired;
            this.ParamType = type;
        }
    }
}
