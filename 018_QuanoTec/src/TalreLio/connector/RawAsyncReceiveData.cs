/*
 * Collects each string passed to onReceiveString into the public receiveStringList, which
 * getAllReceiveStringList returns itself rather than a copy.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace TalreLio.connector
{
    public class RawAsyncReceiveData : IAsyncReceiveData
    {
        public void onReceiveString(string message)
        {

            receiveStringList.Add(message);
        }
        public ZmStringList getAllReceiveStringList()
        {
            return receiveStringList;
        }

        public ZmStringList receiveStringList = new ZmStringList();
    }
}
