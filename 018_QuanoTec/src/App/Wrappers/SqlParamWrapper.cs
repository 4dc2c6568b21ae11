namespace App.Wrappers;

using com.jalvanix.ixritec.appcom.common.db;
using DallaRen.Native;

/// <summary>
/// Script object holding one native TalreViaParam; the prototype-only constructor creates a fresh one.
/// </summary>
class SqlParamWrapper : JsObject
{
    TalreViaParam param ;
    internal SqlParamWrapper(JsObject c) : base(c)
    {
        this.SetParam(new TalreViaParam());
    }

    internal SqlParamWrapper(TalreViaParam c, JsObject e) : base(e)
    {
        SetParam(c);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal virtual TalreViaParam GetParam()
    {
        return param;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal virtual void SetParam(TalreViaParam c)
    {
        param = c;
    }

}
