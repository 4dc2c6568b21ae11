/*
 * Empty ScriptHostBase subclass that RecordWrapper holds, creating a new one when none is given.
 */
using DallaRen.Expressions;
using DallaRen.Native;
using DataAccess2;

namespace App.Localization
{
    internal class NativeRecord : ScriptHostBase
    {
        public NativeRecord() { }
    }
}
