/*
 * Return message that keeps a pager, a typed model list, sorters and an extra hash in its base
 * value store, each under its own resource key. toJsonData and the two schema methods reuse those
 * keys when they append these four parts to what the base class writes. Changing a key therefore
 * changes both storage and output.
 */
namespace App.Wrappers
{
    internal class PagedResult<T> : com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg
    {
        internal com.jalvanix.ixritec.appcom.common.framework.ZmPager Pager
        {
            get
            {
                return GetValue<com.jalvanix.ixritec.appcom.common.framework.ZmPager>(Core2.ResourceKeys.akeu());
            }
            set
            {
                SetValue(Core2.ResourceKeys.akeu(), value);
            }
        }

        internal QuanoTec.Sys.Formula.ZmModelList<T> Models
        {
            get
            {
                return GetValue<QuanoTec.Sys.Formula.ZmModelList<T>>(Core2.ResourceKeys.apxr());
            }
            set
            {
                SetValue(Core2.ResourceKeys.apxr(), value);
            }
        }

        internal com.jalvanix.ixritec.appcom.common.framework.ZmSorterList Sorters
        {
            get
            {
                return GetValue<com.jalvanix.ixritec.appcom.common.framework.ZmSorterList>(Core2.ResourceKeys.bepk());
            }
            set
            {
                SetValue(Core2.ResourceKeys.bepk(), value);
            }
        }

        internal QuanoTec.Sys.Formula.ZmModelList<T> GetModels()
        {
            return Models;
        }

        public com.jalvanix.ixritec.appcom.common.framework.ZmHash Hash
        {
            get
            {
                return GetHashValue(Core2.ResourceKeys.bqbn());
            }
            set
            {
                SetValue(Core2.ResourceKeys.bqbn(), value);
            }
        }

        /// <summary>
        /// The pager is written as its own nested hash, while sorters, hash and models go through
        /// JsonConverter2; a null Pager makes this throw.
        /// </summary>
        public override void toJsonData(com.jalvanix.ixritec.appcom.common.framework.ZmHash hash)
        {
            base.toJsonData(hash);
            com.jalvanix.ixritec.appcom.common.framework.ZmHash pagerData = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            Pager
                .toJsonData(pagerData);
            hash.Add(Core2.ResourceKeys.akeu(), pagerData);
            DataAccess2.JsonConverter2.SetValue(hash, Core2.ResourceKeys.bepk(), Sorters);
            DataAccess2.JsonConverter2.SetValue(hash, Core2.ResourceKeys.bqbn(), Hash);
            DataAccess2.JsonConverter2.SetValue(hash, Core2.ResourceKeys.apxr(), Models);
        }

        internal override void AddBaseSchema(com.jalvanix.ixritec.appcom.common.framework.ZmHash schema)
        {
            base.AddBaseSchema(schema);
            // Defaults to a fixed key. Only when the first model is a ClassObject does it become
            // that class's namespace-qualified key, and the result is wrapped between a fixed
            // prefix and suffix under the type key.
            string itemType = Core2.ResourceKeys.ajaf();
            if (Models != null && Models
                .Count > 0 && Models[0] is DallaRen.Native.ClassObject)
            {
                itemType = DataAccess2.HashSerializer.BuildObjectKey(Models[0] as DallaRen.Native.ClassObject);
            }

            schema.Set(Core2.ResourceKeys.ahqd(), string.Concat(Core2.ResourceKeys.bkvw(), itemType, Core2.ResourceKeys.aihj()));
        }

        /// <summary>
        /// The pager gets a field schema built by SchemaBuilder and filled in by the pager itself.
        /// The other three entries are described by HashSerializer with the same kind, which picks
        /// their shape from the runtime type, so a null value yields only a name and kind.
        /// </summary>
        internal override void AddFieldSchemas(com.jalvanix.ixritec.appcom.common.framework.ZmHash schema)
        {
            base.AddFieldSchemas(schema);
            com.jalvanix.ixritec.appcom.common.framework.ZmHash pagerSchema = Storage.SchemaBuilder.AddFieldSchema(schema, Core2.ResourceKeys.akeu());
            Pager
                .toSchema(pagerSchema);
            DataAccess2.HashSerializer.SerializeEntry(Core2.ResourceKeys.bepk(), Sorters, Core2.ResourceKeys.ajdw(), schema);
            DataAccess2.HashSerializer.SerializeEntry(Core2.ResourceKeys.bqbn(), Hash, Core2.ResourceKeys.ajdw(), schema);
            DataAccess2.HashSerializer.SerializeEntry(Core2.ResourceKeys.apxr(), Models, Core2.ResourceKeys.ajdw(), schema);
        }


        public PagedResult()
        {
        }
    }
}
