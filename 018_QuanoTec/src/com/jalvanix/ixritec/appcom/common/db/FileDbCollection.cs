/*
 * Represents one named collection inside a file-based database and hands every data operation to
 * the backend object held in FileDb. Each call passes the collection itself to the backend, so the
 * backend can tell which collection to work on. FileDb, collectionName, DataBase and
 * CollectionInstance are plain stored values. FileDb must be set before any operation is called.
 * Otherwise the forwarding call throws NullReferenceException.
 */
namespace com.jalvanix.ixritec.appcom.common.db
{
    using com.jalvanix.ixritec.appcom.common.framework;

    public class FileDbCollection
    {
        /// <summary>
        /// 所属的数据库对象
        /// </summary>
        private BaseFileDb fileDb;

        /// <summary>
        /// 集合击名
        /// </summary>
        private string name;

        /// <summary>
        /// 属性的数据库对象
        /// </summary>
        private FileDbDataBase dataBase;

        /// <summary>
        /// 数据库存储的集合对象
        /// </summary>
        private object collectionInstance;

        /// <summary>
        /// Backend that every operation below forwards to. It stays null until assigned.
        /// </summary>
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

        /// <summary>
        /// Backs the private field name. It is the only property here that starts with a lowercase
        /// letter.
        /// </summary>
        public string collectionName
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        public FileDbDataBase DataBase
        {
            get
            {
                return this.dataBase;
            }

            set
            {
                this.dataBase = value;
            }
        }

        /// <summary>
        /// Opaque storage slot typed as object. This class only stores it and never reads it, so
        /// its content is up to whoever sets it.
        /// </summary>
        public object CollectionInstance
        {
            get
            {
                return this.collectionInstance;
            }

            set
            {
                this.collectionInstance = value;
            }
        }

        /// <summary>
        /// 根据集合名称添加一条数据
        /// </summary>
        /// <param name="hash"></param>
        public virtual void InsertOne(ZmHash hash)
        {
            // Passes this collection and the hash to the backend, which does the insert.
            this.FileDb.InsertOne(this, hash);
        }

        /// <summary>
        /// 根据值更新一条
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <param name="values"></param>
        public virtual void UpdateByStringEqual(string key, string val, ZmHash values)
        {
            // Forwards the match key, the match value and the new values unchanged. Which and how
            // many records change is decided by the backend.
            this.FileDb.UpdateByStringEqual(this, key, val, values);
        }

        /// <summary>
        /// 根据值删除一条
        /// </summary>
        public virtual void DeleteByStringEqual(string key, string val)
        {
            // Deletes through the backend using the same key/value matching shape as
            // UpdateByStringEqual.
            this.FileDb.DeleteByStringEqual(this, key, val);
        }

        public virtual ZmHashList FindByStringEqual(string key, string val)
        {
            // Returns exactly what the backend returns, with no filtering or copying here.
            return this.FileDb.FindByStringEqual(this, key, val);
        }

    }

}
