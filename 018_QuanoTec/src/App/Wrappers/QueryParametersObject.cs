/*
 * Script object that carries a DataAccess2.QueryParameters. The one-argument constructor starts
 * with new empty parameters, and the other adopts the given instance.
 */
using DallaRen.Native;

namespace App.Wrappers
{
    class QueryParametersObject : JsObject
    {
        internal QueryParametersObject(JsObject prototype) : base(prototype)
        {
            QueryParameters = new DataAccess2.QueryParameters();
        }

        internal QueryParametersObject(DataAccess2.QueryParameters parameters, JsObject prototype) : base(prototype)
        {
            QueryParameters = parameters;
        }

        internal virtual DataAccess2.QueryParameters QueryParameters { get; set; }
    }


}
