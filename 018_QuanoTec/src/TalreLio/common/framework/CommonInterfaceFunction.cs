using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Toolkit.TalreLio.common.framework
{
    /// <summary>
    /// A callback taking the caller's context and the current result, returning the reply.
    /// </summary>
    public delegate ZmReturnMsg CommonInterfaceFunction(ZmReturnMsg context, ZmReturnMsg ret);
}
