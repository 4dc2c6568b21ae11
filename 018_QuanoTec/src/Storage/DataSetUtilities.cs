/*
 * Both methods have empty bodies and return without touching the DataSet or name.
 */
namespace Storage {
using System.Data;

    internal  class DataSetUtilities
    {
        internal static void PrepareDataSet  (DataSet dataSet , string name )
        {
        }

        internal static void ResetDataSet  (DataSet dataSet , string name )
        {
        }
    }
}
