/*
 * Converts rows of the script table to SysSetScript models and back into command parameters, with
 * the table name and column keys supplied to BasicDALBase through the overridden properties. Named
 * columns map directly to properties, and several generic columns carry script fields. String3
 * holds the script code, String1 the version, Text1 the target, Int1 the reserve value, and
 * Text2–Text5 the body, arguments, footer and header through setter and getter methods. On read
 * the PackageRemarkModelBase fields are filled after the script fields; on write they are added
 * before them.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Core2;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using QuanoTec.Framework.ADO;
using QuanoTec.Sys;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;

namespace DataAccess2
{
    /// <summary>
    /// 脚本数据库操作类实现
    /// </summary>
    internal class ScriptSettingsDAL : BasicDALBase<SysSetScript>
    {
        protected override SysSetScript CurrentCreateModel(DataRow dr)
        {
            // ItemName holds the script note and Owner the owner. ReserveInt, Category and
            // ScriptType are stored as integers and cast to their enums without a range check.
            var item = new SysSetScript()
            {
                ScriptCode = DataConvert.ToString(dr[ResourceKeys.String3()]),
                ScriptTitle = DataConvert.ToString(dr[ResourceKeys.ScriptTitle()]),
                ScriptPath = DataConvert.ToString(dr[ResourceKeys.ScriptPath()]),
                ScriptGroup = DataConvert.ToString(dr[ResourceKeys.GroupName()]),
                ScriptNote = DataConvert.ToString(dr[ResourceKeys.ItemName()]),
                ScriptOwner = DataConvert.ToString(dr[ResourceKeys.Owner()]),
                ScriptVersion = DataConvert.ToString(dr[ResourceKeys.String1()]),
                ScriptSource = DataConvert.ToString(dr[ResourceKeys.Source()]),
                ScriptTarget = DataConvert.ToString(dr[ResourceKeys.Text1()]),
                ScriptExtra = DataConvert.ToString(dr[ResourceKeys.Extra()]),
                ReserveInt = (ScriptReserveInt)DataConvert.ToInt32(dr[ResourceKeys.Int1()]),
                Category = (ScriptCatagoryType)DataConvert.ToInt32(dr[ResourceKeys.Category()]),
                ScriptType = (SetScriptType)DataConvert.ToInt32(dr[ResourceKeys.ScriptType()]),
            };
            // Body, arguments and footer go through setters rather than properties, and the
            // getters in CurrentInsertPara write them back to the same Text2–Text4 columns.
            item.SetScriptBody(DataConvert.ToString(dr[ResourceKeys.Text2()]));
            item.SetScriptArgs(DataConvert.ToString(dr[ResourceKeys.Text3()]));
            item.SetScriptFooter(DataConvert.ToString(dr[ResourceKeys.Text4()]));
            // The header in Text5 is read only if the result table contains that column; otherwise
            // ResourceKeys.EmptyText() is stored.
            item.SetScriptHeader(dr.Table.Columns.Contains(ResourceKeys.Text5()) ? DataConvert.ToString(dr[ResourceKeys.Text5()]) : ResourceKeys.EmptyText());
            item.Remark = DataConvert.ToString(dr[ResourceKeys.Remark()]);
            // The caller receives what FillFromRow returns after it has read the shared columns
            // from the same row.
            return PackageRemarkModelBase.FillFromRow<SysSetScript>(item, dr);
        }

        protected override void CurrentInsertPara(IProvider db, SysSetScript obj)
        {
            // The shared parameters are added first. The 18 script parameters that follow match
            // the keys in CurrentColumns one for one.
            PackageRemarkModelBase.AddParameters(db, obj);
            db.AddParameter(ResourceKeys.String3(), obj.ScriptCode);
            db.AddParameter(ResourceKeys.ScriptTitle(), obj.ScriptTitle);
            db.AddParameter(ResourceKeys.ScriptPath(), obj.ScriptPath);
            // The three enum values are written as int to mirror the integer casts used when
            // reading.
            db.AddParameter(ResourceKeys.Int1(), (int)obj.ReserveInt);
            db.AddParameter(ResourceKeys.Category(), (int)obj.Category);
            db.AddParameter(ResourceKeys.ScriptType(), (int)obj.ScriptType);
            db.AddParameter(ResourceKeys.GroupName(), obj.ScriptGroup);
            db.AddParameter(ResourceKeys.ItemName(), obj.ScriptNote);
            db.AddParameter(ResourceKeys.Owner(), obj.ScriptOwner);
            db.AddParameter(ResourceKeys.String1(), obj.ScriptVersion);
            db.AddParameter(ResourceKeys.Source(), obj.ScriptSource);
            db.AddParameter(ResourceKeys.Text1(), obj.ScriptTarget);
            // Text5 is always sent, even though the read side allows it to be missing.
            db.AddParameter(ResourceKeys.Text5(), obj.GetScriptHeader());
            db.AddParameter(ResourceKeys.Remark(), obj.Remark);
            db.AddParameter(ResourceKeys.Extra(), obj.ScriptExtra);
            db.AddParameter(ResourceKeys.Text2(), obj.GetScriptBody());
            db.AddParameter(ResourceKeys.Text3(), obj.GetScriptArgs());
            db.AddParameter(ResourceKeys.Text4(), obj.GetScriptFooter());
        }

        protected override string[] CurrentColumns
        {
            // These 18 script keys are appended to the PackageRemarkModelBase columns, and the
            // order of the key list has no bearing on the read, which looks columns up by name.
            get { return PackageRemarkModelBase.AppendColumns(new string[] { ResourceKeys.String3(), ResourceKeys.ScriptTitle(), ResourceKeys.ScriptPath(), ResourceKeys.Int1(), ResourceKeys.Category(), ResourceKeys.ScriptType(), ResourceKeys.GroupName(), ResourceKeys.ItemName(), ResourceKeys.Owner(), ResourceKeys.String1(), ResourceKeys.Source(), ResourceKeys.Text1(), ResourceKeys.Extra(), ResourceKeys.Text5(), ResourceKeys.Text2(), ResourceKeys.Text3(), ResourceKeys.Text4(), ResourceKeys.Remark() }); }
        }

        protected override string TableName { get { return ResourceKeys.ScriptTable(); } }
    }
}
