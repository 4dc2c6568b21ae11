/*
 * Declares the operations of a file-backed store of named databases and collections as virtual
 * members. In this base class every lookup returns null and every change does nothing, so a
 * working store must override them.
 */
using System;

namespace com.jalvanix.ixritec.appcom.common.db
{
    public class BaseFileDb
    {
        /// <summary>
        /// Public constants, so other code can use these names as keys in configuration data.
        /// </summary>
        public const String FileDbConfigDataKeyHost = "host";
        public const String FileDbConfigDataKeyPort = "port";

        public virtual framework.ZmStringList GetAllDataBaseNames()
        {
            return null;
        }

        /// <summary>
        /// Both GetOrCreate methods return null here, so callers of the base class must handle
        /// null.
        /// </summary>
        public virtual FileDbDataBase GetOrCreateDataBase(String dbName)
        {
            return null;
        }

        public virtual void DropDataBase(String dbName)
        {
        }

        public virtual framework.ZmStringList GetAllDbCollectionNames(FileDbDataBase fileDbDataBase)
        {
            return null;
        }

        public virtual FileDbCollection GetOrCreateCollection(FileDbDataBase fileDbDataBase, String collectionName)
        {
            return null;
        }

        public virtual void DropCollection(FileDbDataBase fileDbDataBase, String collectionName)
        {
        }

        public virtual void InsertOne(FileDbCollection collection, framework.ZmHash hash)
        {
        }

        public virtual void UpdateByStringEqual(FileDbCollection collection, String key, String val, framework.ZmHash values)
        {
        }

        public virtual void DeleteByStringEqual(FileDbCollection collection, String key, String val)
        {
        }

        public virtual framework.ZmHashList FindByStringEqual(FileDbCollection collection, String key, String val)
        {
            return null;
        }
    }
}
