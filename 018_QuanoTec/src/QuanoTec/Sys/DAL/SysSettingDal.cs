/*
 * Maps settings records between data rows and SysSetting models for the generic data access base
 * class. CurrentCreateModel reads most columns unconditionally. It reads one column only if the
 * row has it, falling back to a fixed value, and reads a further block only when column audt is
 * present. CurrentInsertPara binds every column, including the guarded ones, after the shared
 * fields from PackageRemarkModelBase. CurrentColumns lists the same keys, so reads, parameters and
 * columns must stay aligned whenever a field is added or removed.
 */
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using System;
using System.Data;

namespace QuanoTec.Sys.DAL
{
	/// <summary>
	/// SysSetting数据访问层的实现
	/// </summary>
	public class SysSettingDal : BasicDALBase<SysSetting>
	{
		#region 内部过程
		/// <summary>
		/// Builds a SysSetting from one row. Columns outside the two existence checks are read
		/// directly, and the DataRow indexer throws if any of them is absent from the row's table.
		/// </summary>
		protected override SysSetting CurrentCreateModel(DataRow dr)
		{
			// These fields are set through the object initializer. Level is cast from its stored
			// int to ProjectLevelType.
			SysSetting model = new SysSetting(){
				Title=DataConvert.ToString(dr[Core2.ResourceKeys.ajwu()]),
				Level=(ProjectLevelType)DataConvert.ToInt32(dr[Core2.ResourceKeys.auct()]),
				Tag = DataConvert.ToString(dr[Core2.ResourceKeys.aucu()]),
				Category = DataConvert.ToString(dr[Core2.ResourceKeys.ariz()]),
				Channel = DataConvert.ToString(dr[Core2.ResourceKeys.arja()]),
				Scope = DataConvert.ToString(dr[Core2.ResourceKeys.arjb()]),
				Sequence = DataConvert.ToInt32(dr[Core2.ResourceKeys.atgb()]),
				MasterNO=DataConvert.ToString(dr[Core2.ResourceKeys.aqjx()]),
				ProjectKey = DataConvert.ToString(dr[Core2.ResourceKeys.arff()]),
				GroupCode = DataConvert.ToString(dr[Core2.ResourceKeys.arjc()]),
				Remark = DataConvert.ToString(dr[Core2.ResourceKeys.asqy()])
			};
			// These values go through setter methods, not properties, and are read back through
			// the matching getters in CurrentInsertPara.
			model.SetMaxRetries(DataConvert.ToInt32(dr[Core2.ResourceKeys.asxj()]));
			model.SetPrefix(DataConvert.ToString(dr[Core2.ResourceKeys.asxl()]));
			model.SetSuffix(DataConvert.ToString(dr[Core2.ResourceKeys.asxm()]));
			model.SetTemplate(DataConvert.ToString(dr[Core2.ResourceKeys.asxn()]));
			model.GenerateType = (GenerateTypeEnum)DataConvert.ToInt32(dr[Core2.ResourceKeys.asiu()]);
			model.Memo = DataConvert.ToString(dr[Core2.ResourceKeys.ares()]);
			model.Alias = DataConvert.ToString(dr[Core2.ResourceKeys.arer()]);
			model.IgnoreName = DataConvert.ToBoolean(dr[Core2.ResourceKeys.atcq()]);
			model.SetFooter(DataConvert.ToString(dr[Core2.ResourceKeys.aucv()]));
			model.SetWeight(DataConvert.ToInt(dr[Core2.ResourceKeys.aucw()]));
			model.SetRegion(DataConvert.ToString(dr[Core2.ResourceKeys.aucx()]));
			model.SetZone(DataConvert.ToString(dr[Core2.ResourceKeys.aucy()]));
			model.SetRank(DataConvert.ToInt(dr[Core2.ResourceKeys.aucz()]));
			// This is the only single-column guard. If atfd is absent, the plan is set from
			// resource key ahpr, so rows from narrower selects still load.
			model.SetPlan(dr.Table.Columns.Contains(Core2.ResourceKeys.atfd()) ? DataConvert.ToString(dr[Core2.ResourceKeys.atfd()]) : Core2.ResourceKeys.ahpr());
			model.SetLabel(DataConvert.ToString(dr[Core2.ResourceKeys.auda()]));
			// Shared fields are filled here. Every value after this point is applied to the object
			// FillFromRow returns, which is also what the method returns.
			SysSetting result = PackageRemarkModelBase.FillFromRow(model, dr);
			#region 无需判断是否存在的列
			// Columns in this region are read with no existence check, so any query whose rows
			// reach this method must select all of them.
			result.SetEnabled(DataConvert.ToBoolean(dr[Core2.ResourceKeys.audb()]));
			result.SetLocked(DataConvert.ToBoolean(dr[Core2.ResourceKeys.audc()]));
			result.SetActive(DataConvert.ToBoolean(dr[Core2.ResourceKeys.audd()]));
			result.SetVisible(DataConvert.ToBoolean(dr[Core2.ResourceKeys.aude()]));
			result.SetNotice(DataConvert.ToString(dr[Core2.ResourceKeys.audf()]));
			result.SetTip(DataConvert.ToString(dr[Core2.ResourceKeys.audg()]));
			// The flag columns are converted with DataConvert.ToBoolean, matching the ToInt32 form
			// used when they are written.
			result.HasUser = DataConvert.ToBoolean(dr[Core2.ResourceKeys.audh()]);
			result.MessageFuserColSno = DataConvert.ToString(dr[Core2.ResourceKeys.audi()]);
			result.MessageRuserColSno = DataConvert.ToString(dr[Core2.ResourceKeys.audj()]);
			result.SetHint(DataConvert.ToString(dr[Core2.ResourceKeys.audk()]));
			result.SetReason(DataConvert.ToString(dr[Core2.ResourceKeys.audl()]));
			result.SetSender(DataConvert.ToString(dr[Core2.ResourceKeys.audm()]));
			result.SetOwner(DataConvert.ToString(dr[Core2.ResourceKeys.audn()]));
			result.SetSource(DataConvert.ToString(dr[Core2.ResourceKeys.audo()]));
			result.SetOrigin(DataConvert.ToString(dr[Core2.ResourceKeys.audp()]));
			result.SetNotes(DataConvert.ToString(dr[Core2.ResourceKeys.audq()]));
			result.FlowScript = DataConvert.ToString(dr[Core2.ResourceKeys.arjd()]);
			result.AppKey = DataConvert.ToString(dr[Core2.ResourceKeys.astt()]);
			result.IntType = DataConvert.ToInt32(dr[Core2.ResourceKeys.audr()]);
			// The stored int is cast to PrimaryKeyType. A value with no named member still casts
			// without error.
			result.KeyType = (PrimaryKeyType)DataConvert.ToInt32(dr[Core2.ResourceKeys.asii()]);
			result.SetVerified(DataConvert.ToBoolean(dr[Core2.ResourceKeys.auds()]));
			result.SetOauthConfigJson(DataConvert.ToString(dr[Core2.ResourceKeys.arfg()]));
			result.SetExtra(DataConvert.ToString(dr[Core2.ResourceKeys.arje()]));
			result.SetPriority(DataConvert.ToInt(dr[Core2.ResourceKeys.atgy()]));
			result.SetRoute(DataConvert.ToString(dr[Core2.ResourceKeys.atdu()]));
			result.SetEndpoint(DataConvert.ToString(dr[Core2.ResourceKeys.arfi()]));
			result.SetHandler(DataConvert.ToString(dr[Core2.ResourceKeys.arfj()]));
			result.SetCallback(DataConvert.ToString(dr[Core2.ResourceKeys.arfk()]));
			result.SetTimeout(DataConvert.ToInt(dr[Core2.ResourceKeys.asxk()]));
			result.SetLimit(DataConvert.ToInt(dr[Core2.ResourceKeys.atgz()]));
			result.SetHeader(DataConvert.ToString(dr[Core2.ResourceKeys.atha()]));
			result.SetQuota(DataConvert.ToInt(dr[Core2.ResourceKeys.athl()]));
			result.SetAnchor(DataConvert.ToString(dr[Core2.ResourceKeys.athm()]));
			result.SetBucket(DataConvert.ToString(dr[Core2.ResourceKeys.athn()]));
			#endregion
			// The presence of audt alone decides the whole block. If audt is present but a later
			// key such as audu is missing, the indexer throws partway through. If audt is absent,
			// none of these setters run and the model keeps its own defaults.
			if (dr.Table.Columns.Contains(Core2.ResourceKeys.audt()))
			{
				result.SetBatch(DataConvert.ToInt(dr[Core2.ResourceKeys.audt()]));
				result.SetChunk(DataConvert.ToInt(dr[Core2.ResourceKeys.audu()]));
				result.SetToken(DataConvert.ToString(dr[Core2.ResourceKeys.audv()]));
				result.SetRetry(DataConvert.ToInt(dr[Core2.ResourceKeys.asty()]));
				result.SetDepth(DataConvert.ToInt(dr[Core2.ResourceKeys.astz()]));
				result.SetSpread(DataConvert.ToInt(dr[Core2.ResourceKeys.asua()]));
				result.SetMargin(DataConvert.ToInt(dr[Core2.ResourceKeys.asub()]));
				result.SetPattern(DataConvert.ToString(dr[Core2.ResourceKeys.audw()]));
				result.SetMask(DataConvert.ToString(dr[Core2.ResourceKeys.audx()]));
				result.SetStamp(DataConvert.ToString(dr[Core2.ResourceKeys.audy()]));
				result.SetSlot(DataConvert.ToInt(dr[Core2.ResourceKeys.asuc()]));
				result.SetBay(DataConvert.ToInt(dr[Core2.ResourceKeys.asud()]));
				result.SetLane(DataConvert.ToInt(dr[Core2.ResourceKeys.asue()]));
				result.SetShape(DataConvert.ToString(dr[Core2.ResourceKeys.audz()]));
				result.SetTone(DataConvert.ToString(dr[Core2.ResourceKeys.auea()]));
				result.SetStep(DataConvert.ToInt(dr[Core2.ResourceKeys.aueb()]));
				result.SetHue(DataConvert.ToString(dr[Core2.ResourceKeys.auec()]));
				result.SetTint(DataConvert.ToString(dr[Core2.ResourceKeys.aued()]));
			}
			return result;
		}
		/// <summary>
		/// 插入时的参数的配置
		/// </summary>
		protected override void CurrentInsertPara(IProvider db, SysSetting obj)
		{
			// Shared parameters are bound first, then one parameter per column under the same key
			// used for reading.
			PackageRemarkModelBase.AddParameters(db, obj);
			db.AddParameter(Core2.ResourceKeys.ajwu(), obj.Title);
			db.AddParameter(Core2.ResourceKeys.aucu(), obj.Tag);
			db.AddParameter(Core2.ResourceKeys.auct(), (int)obj.Level);
			db.AddParameter(Core2.ResourceKeys.atgb(), obj.Sequence);
			db.AddParameter(Core2.ResourceKeys.aqjx(), obj.MasterNO);
			db.AddParameter(Core2.ResourceKeys.asiu(), (int)obj.GenerateType);
			db.AddParameter(Core2.ResourceKeys.arff(), obj.ProjectKey);
			db.AddParameter(Core2.ResourceKeys.arjc(), obj.GroupCode);
			db.AddParameter(Core2.ResourceKeys.ariz(), obj.Category);
			db.AddParameter(Core2.ResourceKeys.arja(), obj.Channel);
			db.AddParameter(Core2.ResourceKeys.arjb(), obj.Scope);
			db.AddParameter(Core2.ResourceKeys.ares(), obj.Memo);
			// The plan is bound every time, although reading it depends on whether atfd is in the
			// row.
			db.AddParameter(Core2.ResourceKeys.atfd(), obj.GetPlan());
			db.AddParameter(Core2.ResourceKeys.arer(), obj.Alias);
			db.AddParameter(Core2.ResourceKeys.asqy(), obj.Remark);
			// Booleans are written as ints through DataConvert.ToInt32, and enums through an int
			// cast. CurrentCreateModel reverses both.
			db.AddParameter(Core2.ResourceKeys.atcq(), DataConvert.ToInt32(obj.IgnoreName));
			db.AddParameter(Core2.ResourceKeys.asxj(), obj.GetMaxRetries());
			db.AddParameter(Core2.ResourceKeys.asxl(), obj.GetPrefix());
			db.AddParameter(Core2.ResourceKeys.asxm(), obj.GetSuffix());
			db.AddParameter(Core2.ResourceKeys.asxn(), obj.GetTemplate());
			db.AddParameter(Core2.ResourceKeys.audb(), DataConvert.ToInt32(obj.GetEnabled()));
			db.AddParameter(Core2.ResourceKeys.audc(), DataConvert.ToInt32(obj.GetLocked()));
			db.AddParameter(Core2.ResourceKeys.audd(), DataConvert.ToInt32(obj.GetActive()));
			db.AddParameter(Core2.ResourceKeys.aude(), DataConvert.ToInt32(obj.GetVisible()));
			db.AddParameter(Core2.ResourceKeys.audf(), obj.GetNotice());
			db.AddParameter(Core2.ResourceKeys.audg(), obj.GetTip());
			db.AddParameter(Core2.ResourceKeys.audh(), DataConvert.ToInt32(obj.HasUser));
			db.AddParameter(Core2.ResourceKeys.audi(), obj.MessageFuserColSno);
			db.AddParameter(Core2.ResourceKeys.audj(), obj.MessageRuserColSno);
			db.AddParameter(Core2.ResourceKeys.audk(), obj.GetHint());
			db.AddParameter(Core2.ResourceKeys.audl(), obj.GetReason());
			db.AddParameter(Core2.ResourceKeys.audm(), obj.GetSender());
			db.AddParameter(Core2.ResourceKeys.audn(), obj.GetOwner());
			db.AddParameter(Core2.ResourceKeys.audo(), obj.GetSource());
			db.AddParameter(Core2.ResourceKeys.audp(), obj.GetOrigin());
			db.AddParameter(Core2.ResourceKeys.audq(), obj.GetNotes());
			db.AddParameter(Core2.ResourceKeys.arjd(), obj.FlowScript);
			db.AddParameter(Core2.ResourceKeys.astt(), obj.AppKey);
			db.AddParameter(Core2.ResourceKeys.audr(), obj.IntType);
			db.AddParameter(Core2.ResourceKeys.asii(), (int)obj.KeyType);
			db.AddParameter(Core2.ResourceKeys.auds(), DataConvert.ToInt32(obj.GetVerified()));
			db.AddParameter(Core2.ResourceKeys.arfg(), obj.GetOauthConfigJson());
			db.AddParameter(Core2.ResourceKeys.arje(), obj.GetExtra());
			db.AddParameter(Core2.ResourceKeys.atgy(), obj.GetPriority());
			db.AddParameter(Core2.ResourceKeys.atdu(), obj.GetRoute());
			db.AddParameter(Core2.ResourceKeys.arfi(), obj.GetEndpoint());
			db.AddParameter(Core2.ResourceKeys.arfj(), obj.GetHandler());
			db.AddParameter(Core2.ResourceKeys.arfk(), obj.GetCallback());
			db.AddParameter(Core2.ResourceKeys.asxk(), obj.GetTimeout());
			db.AddParameter(Core2.ResourceKeys.atgz(), obj.GetLimit());
			db.AddParameter(Core2.ResourceKeys.atha(), obj.GetHeader());
			db.AddParameter(Core2.ResourceKeys.aucv(), obj.GetFooter());
			db.AddParameter(Core2.ResourceKeys.aucw(), obj.GetWeight());
			db.AddParameter(Core2.ResourceKeys.aucx(), obj.GetRegion());
			db.AddParameter(Core2.ResourceKeys.aucy(), obj.GetZone());
			db.AddParameter(Core2.ResourceKeys.aucz(), obj.GetRank());
			db.AddParameter(Core2.ResourceKeys.auda(), obj.GetLabel());
			db.AddParameter(Core2.ResourceKeys.athl(), obj.GetQuota());
			db.AddParameter(Core2.ResourceKeys.athm(), obj.GetAnchor());
			db.AddParameter(Core2.ResourceKeys.athn(), obj.GetBucket());
			// This block is bound unconditionally. A model loaded from a row without audt writes
			// back whatever its getters return for these fields.
			db.AddParameter(Core2.ResourceKeys.audt(), obj.GetBatch());
			db.AddParameter(Core2.ResourceKeys.audu(), obj.GetChunk());
			db.AddParameter(Core2.ResourceKeys.audv(), obj.GetToken());
			db.AddParameter(Core2.ResourceKeys.asty(), obj.GetRetry());
			db.AddParameter(Core2.ResourceKeys.astz(), obj.GetDepth());
			db.AddParameter(Core2.ResourceKeys.asua(), obj.GetSpread());
			db.AddParameter(Core2.ResourceKeys.asub(), obj.GetMargin());
			db.AddParameter(Core2.ResourceKeys.audw(), obj.GetPattern());
			db.AddParameter(Core2.ResourceKeys.audx(), obj.GetMask());
			db.AddParameter(Core2.ResourceKeys.audy(), obj.GetStamp());
			db.AddParameter(Core2.ResourceKeys.asuc(), obj.GetSlot());
			db.AddParameter(Core2.ResourceKeys.asud(), obj.GetBay());
			db.AddParameter(Core2.ResourceKeys.asue(), obj.GetLane());
			db.AddParameter(Core2.ResourceKeys.audz(), obj.GetShape());
			db.AddParameter(Core2.ResourceKeys.auea(), obj.GetTone());
			db.AddParameter(Core2.ResourceKeys.aueb(), obj.GetStep());
			db.AddParameter(Core2.ResourceKeys.auec(), obj.GetHue());
			db.AddParameter(Core2.ResourceKeys.aued(), obj.GetTint());
		}
		protected override string[] CurrentColumns
		{
			get
			{
				// Lists the keys that CurrentCreateModel reads and CurrentInsertPara binds, in a
				// different order. Shared columns are added by AppendColumns, and a key added to
				// one of the three places needs adding to the others.
				return PackageRemarkModelBase.AppendColumns(new string[] { 
				Core2.ResourceKeys.ajwu(),
				Core2.ResourceKeys.auct(),
				Core2.ResourceKeys.aucu(),
				Core2.ResourceKeys.atgb(),
				Core2.ResourceKeys.aqjx(),
				Core2.ResourceKeys.asqy(),
				Core2.ResourceKeys.ariz(),
				Core2.ResourceKeys.arja(),
				Core2.ResourceKeys.arjb(),
				Core2.ResourceKeys.arff(),
				Core2.ResourceKeys.arjc(),
				Core2.ResourceKeys.asiu(),
				Core2.ResourceKeys.ares(),
				Core2.ResourceKeys.asxj(),
				Core2.ResourceKeys.atfd(),
				Core2.ResourceKeys.asxl(),
				Core2.ResourceKeys.asxm(),
				Core2.ResourceKeys.asxn(),
				Core2.ResourceKeys.arer(),
				Core2.ResourceKeys.atcq(),
				Core2.ResourceKeys.audb(),
				Core2.ResourceKeys.audc(),
				Core2.ResourceKeys.audd(),
				Core2.ResourceKeys.aude(),
				Core2.ResourceKeys.audf(),
				Core2.ResourceKeys.audg(),
				Core2.ResourceKeys.audh(),
				Core2.ResourceKeys.audi(),
				Core2.ResourceKeys.audj(),
				Core2.ResourceKeys.audk(),
				Core2.ResourceKeys.audl(),
				Core2.ResourceKeys.audm(),
				Core2.ResourceKeys.audn(),
				Core2.ResourceKeys.audo(),
				Core2.ResourceKeys.audp(),
				Core2.ResourceKeys.audq(),
				Core2.ResourceKeys.arjd(),
				Core2.ResourceKeys.astt(),
				Core2.ResourceKeys.audr(),
				Core2.ResourceKeys.asii(),
				Core2.ResourceKeys.auds(),
				Core2.ResourceKeys.arfg(),
				Core2.ResourceKeys.arje(),
				Core2.ResourceKeys.atgy(),
				Core2.ResourceKeys.atdu(),
				Core2.ResourceKeys.arfi(),
				Core2.ResourceKeys.arfj(),
				Core2.ResourceKeys.arfk(),
				Core2.ResourceKeys.asxk(),
				Core2.ResourceKeys.atgz(),
				Core2.ResourceKeys.atha(),
				Core2.ResourceKeys.audt(),
				Core2.ResourceKeys.audu(),
				Core2.ResourceKeys.audv(),
				Core2.ResourceKeys.asty(),
				Core2.ResourceKeys.astz(),
				Core2.ResourceKeys.asua(),
				Core2.ResourceKeys.asub(),
				Core2.ResourceKeys.audw(),
				Core2.ResourceKeys.audx(),
				Core2.ResourceKeys.audy(),
				Core2.ResourceKeys.asuc(),
				Core2.ResourceKeys.asud(),
				Core2.ResourceKeys.asue(),
				Core2.ResourceKeys.audz(),
				Core2.ResourceKeys.auea(),
				Core2.ResourceKeys.aueb(),
				Core2.ResourceKeys.auec(),
				Core2.ResourceKeys.aued(),
				Core2.ResourceKeys.aucv(),
				Core2.ResourceKeys.aucw(),
				Core2.ResourceKeys.aucx(),
				Core2.ResourceKeys.aucy(),
				Core2.ResourceKeys.aucz(),
				Core2.ResourceKeys.athl(),
				Core2.ResourceKeys.athm(),
				Core2.ResourceKeys.athn(),
				Core2.ResourceKeys.auda()
			});
			}
		}
		protected override string TableName
		{
			// The table key is used by the base class for the generic operations.
			get { return Core2.ResourceKeys.anbw(); }
		}
		#endregion
	}
}
