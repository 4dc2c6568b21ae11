/*
 * Holds a function's name, comment, parameter type, optional default value and named parameter
 * groups keyed by string. The shorter constructors chain to the longer ones and use
 * FunParamType.None when no type is given.
 */
using System.Collections.Generic;
using App.Localization;
using QuanoTec.Sys.GenCode;

namespace DataAccess2
{
    internal class FunctionDef
    {
        internal FunParamType ParamType;
        internal string Comment;
        internal string Name;
        internal string DefaultValue;

        /// <summary>
        /// No constructor sets this, so it stays null until assigned through ParamGroups.
        /// </summary>
        private Dictionary<string, List<NamedParamInfo>> paramGroups;

        internal Dictionary<string, List<NamedParamInfo>> ParamGroups { get => paramGroups; set => paramGroups = value; }

        internal FunctionDef()
        {

        }

        internal FunctionDef(string name, string comment, FunParamType type, string defaultValue)
        {
            this.Name = name;
            this.Comment = comment;
            this.ParamType = type;
            this.DefaultValue = defaultValue;
        }

        internal FunctionDef(string name, string comment, FunParamType type)
        {
            this.Name = name;
            this.Comment = comment;
            this.ParamType = type;
        }

        /// <summary>
        /// Chains through the four-argument constructor. The two-argument form chains through the
        /// three-argument one, which leaves DefaultValue null.
        /// </summary>
        internal FunctionDef(string name, string comment, string defaultValue) : this(name, comment, FunParamType.None, defaultValue)
        {

        }

        internal FunctionDef(string name, string comment) : this(name, comment, FunParamType.None)
        {

        }
    }
}
