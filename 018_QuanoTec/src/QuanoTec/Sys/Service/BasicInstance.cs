/*
 * Gives each closed generic type one shared T, created when the type initializes and exposed
 * through the static Instance property.
 */
using com.jalvanix.ixritec.appcom.common.framework;
namespace QuanoTec.Sys.Service
{
    /// <summary>
    /// Basic instance
    /// </summary>
    public abstract class BasicInstance<T> where T : new()
    {
        protected BasicInstance() { }

        private static readonly T _Instance = new T();
        public static T Instance
        {
            get { return _Instance; }
        }
    }
}
