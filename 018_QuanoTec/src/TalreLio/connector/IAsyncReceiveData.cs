using com.jalvanix.ixritec.appcom.common.framework;

namespace TalreLio.connector
{
    /// <summary>
    /// Receives the strings of a streamed reply as they arrive.
    /// </summary>
    public interface IAsyncReceiveData
    {
        void onReceiveString(string message);

        ZmStringList getAllReceiveStringList();
    }
}
