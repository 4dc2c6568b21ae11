/*
 * Maps SysPrintSet print settings between DataRows and named provider parameters for one table.
 * CurrentCreateModel reads a fixed set of columns unconditionally, then two optional groups: a set
 * of offsets, codes and marks when one marker column is present, and shared fields filled by
 * SysCommonOperate when another marker column is present. CurrentInsertPara binds the fixed fields
 * and the first optional group every time and then lets SysCommonOperate add its own parameters.
 * CurrentColumns lists the same fixed columns plus SysCommonOperate.GetColumnNames(). The three
 * members have to stay in step so that a saved record reads back with the same values.
 */
namespace DataAccess2
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using QuanoTec.Sys.Model;
	using QuanoTec.Sys.DAL;
	using QuanoTec.Framework.ADO;
	using QuanoTec.Util.Com;

	internal class PrintSetDal : BasicDALBase<SysPrintSet>
    {
        protected override SysPrintSet CurrentCreateModel(DataRow dr)
        {
            // PageOrientation is stored as an integer and cast directly to PaperOrientation, so a
            // stored 2 becomes (PaperOrientation)2 and CurrentInsertPara writes it back as 2
            // through its int cast; the cast itself does not reject values outside the enum's
            // named members.
            SysPrintSet obj = new SysPrintSet
            {
                Copies = DataConvert.ToString(dr[Core2.ResourceKeys.atri()]),
                PageOrientation = (PaperOrientation)(DataConvert.ToInt32(dr[Core2.ResourceKeys.atrj()])),
                Width = DataConvert.ToInt32(dr[Core2.ResourceKeys.akej()]),
                Height = DataConvert.ToInt32(dr[Core2.ResourceKeys.akek()]),
                MarginRight = DataConvert.ToInt32(dr[Core2.ResourceKeys.atrk()]),
                MarginLeft = DataConvert.ToInt32(dr[Core2.ResourceKeys.atrl()]),
                MarginTop = DataConvert.ToInt32(dr[Core2.ResourceKeys.atrm()]),
                MarginBottom = DataConvert.ToInt32(dr[Core2.ResourceKeys.atrn()]),
                PrinterName = DataConvert.ToString(dr[Core2.ResourceKeys.arhe()]),
                PaperSize = DataConvert.ToString(dr[Core2.ResourceKeys.atro()]),
                PrinterCode = DataConvert.ToString(dr[Core2.ResourceKeys.arhf()]),
                FormCode = DataConvert.ToString(dr[Core2.ResourceKeys.atrp()]),
                PrintType = DataConvert.ToString(dr[Core2.ResourceKeys.asvh()]),
                TemplateCode = DataConvert.ToString(dr[Core2.ResourceKeys.ardt()]),
                PrintMode = DataConvert.ToString(dr[Core2.ResourceKeys.arhy()]),
                Tray = DataConvert.ToString(dr[Core2.ResourceKeys.atrq()]),
                PrintTemplate = DataConvert.ToString(dr[Core2.ResourceKeys.arkq()]),
                Duplex = DataConvert.ToBoolean(dr[Core2.ResourceKeys.atrr()]),
                Remark = DataConvert.ToString(dr[Core2.ResourceKeys.asqy()]),
                ReserveInt = DataConvert.ToInt32(dr[Core2.ResourceKeys.asxj()]),
                Subject = DataConvert.ToString(dr[Core2.ResourceKeys.asxl()]),
                Header = DataConvert.ToString(dr[Core2.ResourceKeys.atna()]),
                Alias = DataConvert.ToString(dr[Core2.ResourceKeys.apls()]),
                Footer = DataConvert.ToString(dr[Core2.ResourceKeys.arhg()]),
                PageNumberField = DataConvert.ToString(dr[Core2.ResourceKeys.asip()])
            };

            // These four are set after the initializer but are still read unconditionally, so
            // every result set mapped here must include their columns.
            obj.Tooltip = DataConvert.ToString(dr[Core2.ResourceKeys.atmx()]);
            obj.ImageUrl = DataConvert.ToString(dr[Core2.ResourceKeys.atmy()]);
            obj.ClassName = DataConvert.ToString(dr[Core2.ResourceKeys.atmq()]);
            obj.ClickHandler = DataConvert.ToString(dr[Core2.ResourceKeys.atmr()]);

            obj.SetCaption(DataConvert.ToString(dr[Core2.ResourceKeys.atkp()]));
            // The stored integer is cast to OpType with no range check, and CurrentInsertPara
            // casts it back to int, so the number survives a read and write unchanged.
            obj.SetOpType((OpType)(DataConvert.ToInt(dr[Core2.ResourceKeys.atne()]))); //操作类型：1=新增,2=修改,3=删除
            obj.SetLeftOffset(DataConvert.ToInt(dr[Core2.ResourceKeys.atnk()]));
            obj.Index = DataConvert.ToInt(dr[Core2.ResourceKeys.atgb()]);
            obj.SetTopOffset(DataConvert.ToInt(dr[Core2.ResourceKeys.asxk()]));

            // Everything from here on works through newObj, and newObj is the value returned.
            SysPrintSet newObj = obj;
            // The atrs column alone switches on this whole group; the other columns in the block
            // are not checked one by one, so any result set that has atrs must also carry all of
            // them, or the indexer throws.
            if (dr.Table.Columns.Contains(Core2.ResourceKeys.atrs()))
            {
                newObj.SetRightOffset(DataConvert.ToInt(dr[Core2.ResourceKeys.atrs()]));
                newObj.SetBottomOffset(DataConvert.ToInt(dr[Core2.ResourceKeys.atrt()]));
                newObj.SetScale(DataConvert.ToInt(dr[Core2.ResourceKeys.atnc()]));
                newObj.Href = DataConvert.ToString(dr[Core2.ResourceKeys.atms()]);
                newObj.Target = DataConvert.ToString(dr[Core2.ResourceKeys.atmt()]);
                newObj.Label = DataConvert.ToString(dr[Core2.ResourceKeys.atnp()]);
                newObj.SetBarcode(DataConvert.ToString(dr[Core2.ResourceKeys.atnq()]));
                newObj.SetQrCode(DataConvert.ToString(dr[Core2.ResourceKeys.atnr()]));
                newObj.Caption = DataConvert.ToString(dr[Core2.ResourceKeys.atns()]);
                newObj.SetLogoPath(DataConvert.ToString(dr[Core2.ResourceKeys.asxn()]));
                newObj.SetPrintCount(DataConvert.ToInt(dr[Core2.ResourceKeys.atnt()]));
                newObj.SetWatermark(DataConvert.ToString(dr[Core2.ResourceKeys.atnu()]));
                newObj.SetStamp(DataConvert.ToString(dr[Core2.ResourceKeys.apxx()]));
                newObj.SetSignature(DataConvert.ToString(dr[Core2.ResourceKeys.atru()]));
                newObj.SetRemarkText(DataConvert.ToString(dr[Core2.ResourceKeys.atrv()]));
                newObj.SetExtraInfo(DataConvert.ToString(dr[Core2.ResourceKeys.atnv()]));
            }
            // A second marker column decides whether SysCommonOperate.FillFromRow fills its fields
            // from the same row; it runs after the group above, so any field that both set ends up
            // with FillFromRow's value.
            if (dr.Table.Columns.Contains(Core2.ResourceKeys.atnw()))
            {
                SysCommonOperate.FillFromRow(newObj, dr);
            }
            return newObj;
        }
        protected override void CurrentInsertPara(IProvider db, SysPrintSet obj)
        {
            // Binds every field CurrentCreateModel can set, including the optional group, so
            // writes always supply those columns even when a read skipped them and left them at
            // their defaults.
            db.AddParameter(Core2.ResourceKeys.atri(), obj.Copies);
            db.AddParameter(Core2.ResourceKeys.atrj(), (int)(obj.PageOrientation));
            db.AddParameter(Core2.ResourceKeys.akej(), obj.Width);
            db.AddParameter(Core2.ResourceKeys.akek(), obj.Height);
            db.AddParameter(Core2.ResourceKeys.atrk(), obj.MarginRight);
            db.AddParameter(Core2.ResourceKeys.atrl(), obj.MarginLeft);
            db.AddParameter(Core2.ResourceKeys.atrm(), obj.MarginTop);
            db.AddParameter(Core2.ResourceKeys.atrn(), obj.MarginBottom);
            db.AddParameter(Core2.ResourceKeys.arhe(), obj.PrinterName);
            db.AddParameter(Core2.ResourceKeys.atro(), obj.PaperSize);
            db.AddParameter(Core2.ResourceKeys.arhf(), obj.PrinterCode);
            db.AddParameter(Core2.ResourceKeys.atrp(), obj.FormCode);
            db.AddParameter(Core2.ResourceKeys.asvh(), obj.PrintType);
            db.AddParameter(Core2.ResourceKeys.ardt(), obj.TemplateCode);
            db.AddParameter(Core2.ResourceKeys.arhy(), obj.PrintMode);
            db.AddParameter(Core2.ResourceKeys.atrq(), obj.Tray);
            db.AddParameter(Core2.ResourceKeys.arkq(), obj.PrintTemplate);
            // Duplex is converted with DataConvert.ToInt32 before binding, pairing with the
            // DataConvert.ToBoolean read in CurrentCreateModel.
            db.AddParameter(Core2.ResourceKeys.atrr(), DataConvert.ToInt32(obj.Duplex));
            db.AddParameter(Core2.ResourceKeys.asqy(), obj.Remark);
            db.AddParameter(Core2.ResourceKeys.asxj(), obj.ReserveInt);
            db.AddParameter(Core2.ResourceKeys.asxl(), obj.Subject);
            db.AddParameter(Core2.ResourceKeys.atna(), obj.Header);
            db.AddParameter(Core2.ResourceKeys.apls(), obj.Alias);
            db.AddParameter(Core2.ResourceKeys.arhg(), obj.Footer);
            db.AddParameter(Core2.ResourceKeys.asip(), obj.PageNumberField);

            db.AddParameter(Core2.ResourceKeys.atmx(), obj.Tooltip);
            db.AddParameter(Core2.ResourceKeys.atmy(), obj.ImageUrl);
            db.AddParameter(Core2.ResourceKeys.atmq(), obj.ClassName);
            db.AddParameter(Core2.ResourceKeys.atmr(), obj.ClickHandler);

            db.AddParameter(Core2.ResourceKeys.atkp(), obj.GetCaption());
            db.AddParameter(Core2.ResourceKeys.atne(), (int)(obj.GetOpType())); //操作类型：1=新增,2=修改,3=删除
            db.AddParameter(Core2.ResourceKeys.atnk(), obj.GetLeftOffset());
            db.AddParameter(Core2.ResourceKeys.atgb(), obj.Index);
            db.AddParameter(Core2.ResourceKeys.asxk(), obj.GetTopOffset());

            db.AddParameter(Core2.ResourceKeys.atrs(), obj.GetRightOffset());
            db.AddParameter(Core2.ResourceKeys.atrt(), obj.GetBottomOffset());
            db.AddParameter(Core2.ResourceKeys.atnc(), obj.GetScale());
            db.AddParameter(Core2.ResourceKeys.atms(), obj.Href);
            db.AddParameter(Core2.ResourceKeys.atmt(), obj.Target);
            db.AddParameter(Core2.ResourceKeys.atnp(), obj.Label);
            db.AddParameter(Core2.ResourceKeys.atnq(), obj.GetBarcode());
            db.AddParameter(Core2.ResourceKeys.atnr(), obj.GetQrCode());
            db.AddParameter(Core2.ResourceKeys.atns(), obj.Caption);
            db.AddParameter(Core2.ResourceKeys.asxn(), obj.GetLogoPath());
            db.AddParameter(Core2.ResourceKeys.atnt(), obj.GetPrintCount());
            db.AddParameter(Core2.ResourceKeys.atnu(), obj.GetWatermark());
            db.AddParameter(Core2.ResourceKeys.apxx(), obj.GetStamp());
            db.AddParameter(Core2.ResourceKeys.atru(), obj.GetSignature());
            db.AddParameter(Core2.ResourceKeys.atrv(), obj.GetRemarkText());
            db.AddParameter(Core2.ResourceKeys.atnv(), obj.GetExtraInfo());
            // SysCommonOperate adds its parameters after the class-specific ones; its columns join
            // CurrentColumns through GetColumnNames, and FillFromRow reads them back in
            // CurrentCreateModel.
            SysCommonOperate.SaveParameters(db, obj);
        }
        protected override string[] CurrentColumns
        {
            get
            {
                // Built as a List so the shared column names can be appended; the fixed part names
                // the same 50 keys that CurrentInsertPara binds, in a different order.
                List<string> objT = new List<string>{Core2.ResourceKeys.atri(),
                Core2.ResourceKeys.atrj(),
                Core2.ResourceKeys.akej(),
                Core2.ResourceKeys.akek(),
                Core2.ResourceKeys.atrk(),
                Core2.ResourceKeys.atrl(),
                Core2.ResourceKeys.asip(),
                Core2.ResourceKeys.arhg(),
                Core2.ResourceKeys.apls(),
                Core2.ResourceKeys.atna(),
                Core2.ResourceKeys.asxl(),
                Core2.ResourceKeys.asxj(),
                Core2.ResourceKeys.atrm(),
                Core2.ResourceKeys.atrn(),
                Core2.ResourceKeys.arhe(),
                Core2.ResourceKeys.atro(),
                Core2.ResourceKeys.arhf(),
                Core2.ResourceKeys.atrp(),
                Core2.ResourceKeys.asvh(),
                Core2.ResourceKeys.ardt(),
                Core2.ResourceKeys.arhy(),
                Core2.ResourceKeys.atrq(),
                Core2.ResourceKeys.arkq(),
                Core2.ResourceKeys.atrr(),
                Core2.ResourceKeys.asqy(),

                Core2.ResourceKeys.atmx(),
                Core2.ResourceKeys.atmy(),
                Core2.ResourceKeys.atmq(),
                Core2.ResourceKeys.atmr(),

                Core2.ResourceKeys.atkp(),
                Core2.ResourceKeys.atne(), //操作类型：1=新增,2=修改,3=删除
                Core2.ResourceKeys.atnk(),
                Core2.ResourceKeys.atgb(),
                Core2.ResourceKeys.asxk(),
                Core2.ResourceKeys.atrs(),
                Core2.ResourceKeys.atrt(),
                Core2.ResourceKeys.atnc(),
                Core2.ResourceKeys.atms(),
                Core2.ResourceKeys.atmt(),
                Core2.ResourceKeys.atnp(),
                Core2.ResourceKeys.atnq(),
                Core2.ResourceKeys.atnr(),
                Core2.ResourceKeys.atns(),
                Core2.ResourceKeys.asxn(),
                Core2.ResourceKeys.atnt(),
                Core2.ResourceKeys.atnu(),
                Core2.ResourceKeys.apxx(),
                Core2.ResourceKeys.atru(),
                Core2.ResourceKeys.atrv(),
                Core2.ResourceKeys.atnv()};
                // A new list is built on every read of this property, so GetColumnNames is called
                // each time.
                objT.AddRange(SysCommonOperate.GetColumnNames());
                return objT.ToArray();
            }
        }
        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName
        {
            // Table name comes from a resource-key method, like the column names.
            get { return Core2.ResourceKeys.ardw(); }
        }
	}
}
