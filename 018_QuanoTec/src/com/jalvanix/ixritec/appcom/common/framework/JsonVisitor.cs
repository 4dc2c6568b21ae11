
/*
 * Callback signature that receives a System.Text.Json element along with its value kind.
 */
using System.Text.Json;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    public delegate void JsonVisitCallBack(JsonValueKind valueKind, JsonElement element);

}
