/*
 * Compares one table's columns between a source and a destination database and supplies the rows
 * for the comparison window. Load builds the filter lists and reads both schemas through
 * DoDbSingleCompare, which sorts columns into same, differing, source-only and destination-only
 * lists. Load then flattens these into one master collection of rows tagged 0 to 3. The combo box
 * index is mapped through CompareTypeList to a type code, and matching rows are copied into the
 * bound DBSingleCompareList. DoDbSingleCompareItem reuses the comparison statically to tell
 * whether a table matches.
 */
namespace QuanoTec.FormLib.CommonTools;
using global::System;
using global::System.Collections.Generic;
using global::CPF;
using global::CPF.Controls;
using global::CPF.Drawing;
using global::QuanoTec.Util;
using global::QuanoTec.Util.Com;
using global::QuanoTec.Sys.Model;
using global::System.Text;
using StringUtil = global::com.jalvanix.ixritec.appcom.common.util.StringUtil;

class FormDBSingleCompareModel : CpfObject
{

    /// <summary>
    /// Builds two parallel lists so the combo box index can index CompareTypeList directly.
    /// Position 0 is the all entry, paired with the sentinel 1000, and each later position pairs a
    /// pick-list text with its key.
    /// </summary>
    internal void InitSysDBSingleCompareListModel()
    {
        List<String> list = new List<String>();

        list.Add("全部");
        var arr = PickListUtil.GetPickTextArray(PickListUtil.Sys_DbSingleCompareType);
        list.AddRange(arr);
        CompareTypeDisplayList = list;

        List<int> listType = new List<int>();
        listType.Add(1000);
        var arrKey = PickListUtil.GetPickKeyArray(PickListUtil.Sys_DbSingleCompareType);
        foreach (String key in arrKey)
        {
            // Pick-list keys must be numeric text, or Convert.ToInt32 throws FormatException; a
            // null key becomes 0.
            listType.Add(Convert.ToInt32(key));
        }
        CompareTypeList = listType;
    }

    internal List<String> CompareTypeDisplayList { get => GetValue<List<String>>();  set => SetValue(value); }
    internal List<int> CompareTypeList { get => GetValue<List<int>>();  set => SetValue(value); }

    /// <summary>
    /// Must run after srcDatabase, dstDatabase and dBCompareModel are set, since the comparison
    /// uses dBCompareModel.Name as the table name.
    /// </summary>
    internal void Load()
    {
        InitSysDBSingleCompareListModel();
        StringBuilder sbrWrong = new StringBuilder();
        List<SysSetColumn> onlyInSrclist = new List<SysSetColumn>();
        List<SysSetColumn> onlyInDstlist = new List<SysSetColumn>();
        List<SysSetColumn> colSamelist = new List<SysSetColumn>();
        List<SysSetColumn> colNotSamelist = new List<SysSetColumn>();
        // A failed comparison only shows the collected messages; it returns before filling any
        // list, so the grid simply ends up with no rows.
        if (!DoDbSingleCompare(srcDatabase, dstDatabase, dBCompareModel.Name,onlyInSrclist, onlyInDstlist, colSamelist, colNotSamelist,sbrWrong))
        {
            MessageBox.Show(sbrWrong.ToString());
        }
        allDBSingleCompareList = new Collection<SysDBSingleCompareModel>();
        // The codes 0 same, 1 differing, 2 source only and 3 destination only are stored as each
        // row's CompareType and also looked up as pick-list keys for its text.
        AddToAllCompareList(colSamelist, 0);
        AddToAllCompareList(colNotSamelist, 1); 
        AddToAllCompareList(onlyInSrclist, 2);
        AddToAllCompareList(onlyInDstlist, 3);

        SelectDBSingleCompareList(1000);
    }




    /// <summary>
    /// 返回true表示配置相同
    /// </summary>
    /// <returns></returns>
    public static bool DoDbSingleCompareItem(SysSetDatabase srcDatabase, SysSetDatabase dstDatabase, string itemName, StringBuilder sbrMsg)
    {
        // Returns true only when the comparison succeeds and the differing and both one-sided
        // lists are empty; the same list does not affect the result.
        List<SysSetColumn> onlyInSrclist = new List<SysSetColumn>();
        List<SysSetColumn> onlyInDstlist = new List<SysSetColumn>();
        List<SysSetColumn> colSamelist = new List<SysSetColumn>();
        List<SysSetColumn> colNotSamelist = new List<SysSetColumn>();
        if (!DoDbSingleCompare(srcDatabase, dstDatabase, itemName, onlyInSrclist, onlyInDstlist, colSamelist, colNotSamelist, sbrMsg))
        {
            return false;
        }
        if (onlyInSrclist.Count > 0)
        {
            return false;
        }
        if (onlyInDstlist.Count > 0)
        {
            return false;
        }
        if (colNotSamelist.Count > 0)
        {
            return false;
        }
        return true;
    }

    public static bool DoDbSingleCompare(SysSetDatabase srcDatabase, SysSetDatabase dstDatabase, string itemName, List<SysSetColumn> onlyInSrclist, List<SysSetColumn> onlyInDstlist, List<SysSetColumn> colSamelist, List<SysSetColumn> colNotSamelist, StringBuilder sbrMsg)
    {

        // Both schemas are read before the null check, so sbrMsg can collect messages from both
        // reads even when the first one fails.
        SysSetTable srcSetTable = FillTableBySchema(srcDatabase, itemName, sbrMsg);
        SysSetTable dstSetTable = FillTableBySchema(dstDatabase, itemName, sbrMsg);
        if (srcSetTable == null || dstSetTable == null)
        {
            return false;
        }



        //源表有
        List<SysSetColumn> srcList = QuanoTec.Framework.ETL.PhysicalFactory.CompareTable(srcSetTable, dstSetTable, srcDatabase.DbType, ref sbrMsg);
        // Columns returned with Created set are treated as existing in both tables with
        // differences; the rest count as present only in the source.
        foreach (SysSetColumn col in srcList)
        {
            if (col.Created)
            {
                colNotSamelist.Add(col);
            }
            else
            {
                onlyInSrclist.Add(col);
            }
        }

        // A destination column whose name exists in the source and is not already in the differing
        // list counts as the same, with OldColumn pointing to the matching source column. Names
        // missing from the source go to the destination-only list.
        foreach (SysSetColumn col in dstSetTable.ColumnList)
        {
            SysSetColumn srcCol = SysSetColumn.FindColumnByName(srcSetTable.ColumnList, col.Name);
            if (srcCol != null)
            {
                SysSetColumn dstNotCol = SysSetColumn.FindColumnByName(colNotSamelist, col.Name);
                if (dstNotCol == null)
                {
                    col.OldColumn = srcCol;
                    colSamelist.Add(col);
                }
            }
            else
            {
                onlyInDstlist.Add(col);
            }
        }
        return true;
    }

    private static SysSetTable FillTableBySchema(SysSetDatabase database, String pyTablename, StringBuilder sbrMsg)
    {
        SysSetTable setTable = new SysSetTable();
        // The schema is looked up by a table name derived from the item name, converted from
        // underscore form to camel case with its first letter upper-cased.
        setTable.Name = StringUtil.FirstUpper(StringUtil.UnderScoreToCamelCase(pyTablename));
        if (!QuanoTec.Framework.ETL.PhysicalFactory.FillTableBySchema(ref setTable, database, null, ref sbrMsg, false,false))
        {
            return null;
        }
        return setTable;
    }

    /// <summary>
    /// Turns each column into one grid row tagged with compareType; which type notes get filled
    /// depends on the code, and an unknown code leaves both empty.
    /// </summary>
    private void AddToAllCompareList(List<SysSetColumn> colList, int compareType)
    {
        foreach (SysSetColumn column in colList)
        {
            SysDBSingleCompareModel project = new SysDBSingleCompareModel
            {
                DbSchemaType = 0,
                DbSchemaTypeText = "",
                Name = column.PhysicalColumnName,
                SrcTypeNote = "",
                CompareType = compareType,
                CompareTypeText = PickListUtil.GetPickText(PickListUtil.Sys_DbSingleCompareType, compareType.ToString()),
                DstTypeNote = "",
                CreateTime = "",
                DBSingleCompareId = 0,
                HasTestMethod = false,
                Version = ""
            };
            if (compareType == 0)
            {
                project.SrcTypeNote = column.ToTypeNote();
                project.DstTypeNote = column.ToTypeNote();
            }
            else if (compareType == 1)
            {
                project.SrcTypeNote = column.ToTypeNote();
                // Differing rows read the destination note from OldColumn, so every column passed
                // with code 1 needs a non-null OldColumn or this line throws.
                project.DstTypeNote = column.OldColumn.ToTypeNote();
            }
            else if (compareType == 2)
            {
                project.SrcTypeNote = column.ToTypeNote();
                project.DstTypeNote = "";
            }
            else if (compareType == 3)
            {
                project.SrcTypeNote = "";
                project.DstTypeNote = column.ToTypeNote();
            }
            project.Alias = column.Alias;
            allDBSingleCompareList.Add(project);
        }
    }

    /// <summary>
    /// Unfiltered master list, filled once by Load; filtering always copies from it, so switching
    /// the filter never loses rows.
    /// </summary>
    Collection<SysDBSingleCompareModel> allDBSingleCompareList { get; set; }
    void FormDBSingleCompareLoad()
    {
        SelectDBSingleCompareList(1000);
    }

    internal Collection<SysDBSingleCompareModel> DBSingleCompareList { get => GetValue<Collection<SysDBSingleCompareModel>>(); set => SetValue(value); }

    /// <summary>
    /// The selected index is translated through CompareTypeList. For example, index 0 gives 1000
    /// and shows all rows, while index 1 gives the first pick-list key.
    /// </summary>
    internal void tabMain_SelectedIndexChanged(object sender, EventArgs e)
    {
        int packageType = CompareTypeList[tabMainSelectedIndex];
        SelectDBSingleCompareList(packageType);
    }

    internal void RefreshDBSingleCompareList()
    {
        int packageType = CompareTypeList[tabMainSelectedIndex];
        SelectDBSingleCompareList(packageType);
    }

    internal int tabMainSelectedIndex { get => GetValue<int>(); set => SetValue(value); }
    public SysSetDatabase srcDatabase { get; internal set; }
    public SysSetDatabase dstDatabase { get; internal set; }
    public SysDBCompareModel dBCompareModel { get; internal set; }

    /// <summary>
    /// Builds and assigns a fresh collection, so the bound grid receives a new list instead of an
    /// edited one.
    /// </summary>
    void SelectDBSingleCompareList(int packageType)
    {
        Collection<SysDBSingleCompareModel> list = new Collection<SysDBSingleCompareModel>();
        foreach (SysDBSingleCompareModel project in allDBSingleCompareList)
        {
            if (packageType == 1000 || project.CompareType == packageType)
            {
                list.Add(project);
            }
        }
        DBSingleCompareList = list;
    }

    

    internal void btn_Detail_Click(SysDBSingleCompareModel project, FormDBSingleCompare win)
    {

    }

    internal void btn_Down_Click(SysDBSingleCompareModel project, FormDBSingleCompare win)
    {

    }

    internal void btn_Export_Click(SysDBSingleCompareModel project, FormDBSingleCompare win)
    {

    }

    internal void btn_Delete_DBSingleCompare_Click(SysDBSingleCompareModel project, FormDBSingleCompare win)
    {
        object result = MessageBox.ShowSync("确定要删除当前数据库比较吗？点击关闭为取消删除,OK为确定删除！");
        if (result != null && result is bool)
        {
            bool ok = (bool)result;
        }
    }



    /// <summary>
    /// Only the first chosen path is used; a null or empty result from the dialog skips the import.
    /// </summary>
    private async void btn_Import_Click(Window win)
    {
        OpenFileDialog fileDialog = new OpenFileDialog();
        FileDialogFilter fileDialogFilter = new FileDialogFilter();
        fileDialogFilter.Name = "zip压缩包";
        fileDialogFilter.Extensions = "zip";
        fileDialog.Filters.Add(fileDialogFilter);
        string[] path = await fileDialog.ShowAsync(win);
        if (path != null && path.Length > 0)
        {
            string workPath = path[0];

            ImportDataByPath(workPath,win);
        }
    }

    private void ImportDataByPath(string path, Window win)
    {
        StringBuilder sbrMessage = new StringBuilder();
        TaskShowFormModel model = new TaskShowFormModel();
        TaskShowForm form = TaskShowForm.NewWin(model);
        model.DelTaskshowProcess = (logWriter) =>
        {
        };
        form.ShowDialogSync(win);
    }

}
