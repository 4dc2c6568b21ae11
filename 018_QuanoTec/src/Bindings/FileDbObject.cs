/*
 * Wraps a file database object for script code, carrying it alongside a visitor reference that
 * callers set after creation.
 */
namespace Bindings {
    using System;
    using DallaRen.Native;
    using DallaRen.Expressions;
    using com.jalvanix.ixritec.appcom.common.db;
    using Core2;

    internal class FileDbObject : JsObject {

        private BaseFileDb fileDb;

        private IZmScriptVisitor visitor;

        internal FileDbObject(JsObject prototype) : base(prototype) {
            // Without a supplied database a fresh BaseFileDb is made, so FileDb starts non-null
            // for this constructor.
            FileDb = new BaseFileDb();
        }

        internal FileDbObject(BaseFileDb db, JsObject prototype) : base(prototype) {
            FileDb = db;
        }

        internal virtual BaseFileDb FileDb {
            get {
                return fileDb;
            }
            set {
                fileDb = value;
            }
        }

        internal IZmScriptVisitor Visitor {
            get {
                return visitor;
            }
            set {
                visitor = value;
            }
        }

        /// <summary>
        /// Reads the class object stored under a fixed key. A missing entry and a value of another
        /// type both end in an exception instead of a null return.
        /// </summary>
        internal ClassObject GetClassObject() {
            JsInstance value = null;
            TryGetValue(ResourceKeys.ClassObjectKey(), out value);
            ClassObject classObject = value as ClassObject;
            if (classObject == null) {
                throw new Exception(ResourceKeys.ClassObjectMissingMessage());
            }
            return classObject;
        }
    }
}
