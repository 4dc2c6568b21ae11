/*
 * Empty ScriptHostBase subclass that MarkerWrapper holds, creating a new one when none is given.
 */
using DallaRen.Expressions;
using DallaRen.Native;
using DataAccess2;

namespace App.Localization
{
    internal class NativeMarker : ScriptHostBase
    {
        public NativeMarker() { }
    }
}
