using com.jalvanix.ixritec.appcom.common.db;

namespace DataAccess2
{
    /// <summary>
    /// An object that hands scripts the current business database.
    /// </summary>
    public interface IDbProvider
    {
        BaseProvider GetCurDb();
    }

    /// <summary>
    /// A script object that carries a database provider.
    /// </summary>
    public interface IDbProviderHolder
    {
        IDbProvider ProvideDb();
    }

    /// <summary>
    /// A script class constructor that resolves a receiver object to its provider holder.
    /// </summary>
    public interface IClassConstructor
    {
        IDbProviderHolder GetHolder(DallaRen.Native.JsDictionaryObject thisObject);
    }
}
