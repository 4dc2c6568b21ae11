/*
 * Represents one named database of a file-based store. Its collection management is delegated to
 * the BaseFileDb held in FileDb, and each call passes this object so the backend knows which
 * database is meant. FileDb must be assigned before any method is used, or the call throws
 * NullReferenceException. DatabaseInstance is an opaque slot that only the code setting it gives
 * meaning to.
 */
namespace com.jalvanix.ixritec.appcom.common.db
{
    using com.jalvanix.ixritec.appcom.common.framework;

    public class FileDbDataBase
    {
        /// <summary>
        /// 属性所属数据库对象
        /// </summary>
        private BaseFileDb fileDb;
        /// <summary>
        /// 数据库击名
        /// </summary>
        private string dataBaseName;
        /// <summary>
        /// 数据库存储的实例
        /// </summary>
        private object databaseInstance;

        public BaseFileDb FileDb
        {
            get
            {
                return this.fileDb;
            }

            set
            {
                this.fileDb = value;
            }
        }

        public string DataBaseName
        {
            get
            {
                return this.dataBaseName;
            }

            set
            {
                this.dataBaseName = value;
            }
        }

        /// <summary>
        /// Stored and returned as is. Nothing in this class reads it.
        /// </summary>
        public object DatabaseInstance
        {
            get
            {
                return this.databaseInstance;
            }

            set
            {
                this.databaseInstance = value;
            }
        }

        /// <summary>
        /// Whether an existing collection is returned or a new one is created is decided entirely
        /// by the backend's GetOrCreateCollection.
        /// </summary>
        public virtual FileDbCollection GetOrCreateCollection(string collectionName)
        {
            return this.FileDb.GetOrCreateCollection(this, collectionName);
        }

        /// <summary>
        /// Collection names come straight from the backend for this database.
        /// </summary>
        public virtual ZmStringList GetAllDbCollectionNames()
        {
            return this.FileDb.GetAllDbCollectionNames(this);
        }

        /// <summary>
        /// Drops by name through the backend. What happens for an unknown name depends on the
        /// backend.
        /// </summary>
        public virtual void DropCollection(string collectionName)
        {
            this.FileDb.DropCollection(this, collectionName);
        }

    }
}
