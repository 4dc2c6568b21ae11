/*
 * Builds a row model with default values, merges caller JSON over those defaults, adds one column,
 * and gives the row a new order id from AppEnvironment. ProcessRowJson wraps the resulting
 * bindings in a JSON envelope whose RetType is the row's order number. CreateRowFromKey runs the
 * same fill with only an "index" of 1.
 */
using Widgets;
using PageGeneration;
using QuanoTec.Design;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Core;
using QuanoTec.Sys.Global;

public class RowBusiness
{
    public RowBusiness()
    {
    }

    /// <summary>
    /// Neither parameter shapes the result here; the only overlay merged into the defaults is
    /// {"index":1}.
    /// </summary>
    internal static RowsModel CreateRowFromKey(string JSON, string BatchUUID)
    {
        JObject obj2 = new JObject();
        obj2.Add("index", 1);
        RowBusiness businessObject = new RowBusiness();
        RowsModel row = new RowsModel();
        businessObject.FillRow(row, obj2, BatchUUID);
        return row;
    }

    internal void FillRow(RowsModel baseRow, JObject jobj, string BatchUUID)
    {
        this.InitRow(baseRow);
        PreCompileWrapper help = new PreCompileWrapper();
        JObject result = new JObject();
        // The initialised defaults are written to a JObject, the incoming object is merged over
        // them, and the result is loaded back. Keys that are absent from jobj therefore keep their
        // InitRow values.
        baseRow.SaveBindingsJson(result, help);
        JsonHelper2.MergeObjects(result, jobj);
        baseRow.LoadBindingsJson(result, help);
        this.AddColumns(baseRow);
        // AddColumns has already drawn an id for the column, so the row's order comes from the
        // next call to NextMaxId.
        baseRow.Order = this.GetNextId();
    }

    internal string ProcessRowJson(string JSON, string BatchUUID)
    {
        JObject jobj = JsonConvert.DeserializeObject(JSON) as JObject;
        RowsModel baseRow = new RowsModel();
        this.FillRow(baseRow, jobj, BatchUUID);
        PreCompileWrapper help = new PreCompileWrapper();
        JObject obj2 = new JObject();
        baseRow.SaveBindingsJson(obj2, help);
        string text = JsonConvert.SerializeObject(obj2, Newtonsoft.Json.Formatting.Indented);
        // For example, a row whose order is 42 yields {"ErrorId":0, "ErrorMsg":"",
        // "RetType":42,"RetBody":{...}}, with the bindings JSON indented.
        return "{\"ErrorId\":0, \"ErrorMsg\":\"\", \"RetType\":" + baseRow.Order.ToString() + ",\"RetBody\":" + text + "}";
    }

    private int GetNextId()
    {
        return AppEnvironment.NextMaxId();
    }


    private void AddColumns(RowsModel baseRow)
    {
        ColumnsModel model4 = new ColumnsModel();
        model4.Order = this.GetNextId();
        this.InitColumns(model4);
        baseRow.Children.Add(model4);
    }


    private void InitColumns(ColumnsModel model)
    {
    }


    private void InitRow(RowsModel baseRow)
    {
        baseRow.Kind128 = 1;
        baseRow.Variant = 1;
    }
}
