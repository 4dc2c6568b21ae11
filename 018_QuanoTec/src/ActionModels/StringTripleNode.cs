/*
 * Holds three strings (a key kept as a nested reference, a title and a payload) and emits a single
 * qualified call. Title and payload are flat strings in the extension stage under buhy() and
 * bdas(). The key is stored in a nested object under aifd() that holds ajwg(), the same shape the
 * reference nodes use. At generation time the key is resolved to text by the base LookupText, and
 * the writer receives the title, the payload as the only parameter, and that resolved text. The
 * property frame includes a dictionary field bound to buhy() that pairs resource keys with
 * resource values.
 */
using System.Collections.Generic;
using System.Web;

using com.jalvanix.ixritec.appcom.common;
using com.jalvanix.ixritec.appcom.common.framework;

using QuanoTec;
using QuanoTec.Flow;
using QuanoTec.Sys;

using App.Export;
namespace ActionModels
{
	/// <summary>
	/// 流程块 FmtClassByJson
	/// </summary>
	internal class StringTripleNode: CodeGen.Pages.NodeBase
	{
		/// <summary>
		/// 类名
		/// </summary>
		private string key;
		[System.Runtime.CompilerServices.SpecialName]
		public string GetKey()
		{
			return this.key;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void SetKey( string _value )
		{
			this.key = _value;
		}
		/// <summary>
		/// 结果对象
		/// </summary>
		private string title;
		[System.Runtime.CompilerServices.SpecialName]
		public string GetTitle()
		{
			return this.title;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void SetTitle( string _value )
		{
			this.title = _value;
		}
		/// <summary>
		/// Json对象(Json对象、Json对象列表、集合)
		/// </summary>
		private string payload;
		[System.Runtime.CompilerServices.SpecialName]
		public string GetPayload()
		{
			return this.payload;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void SetPayload( string _value )
		{
			this.payload = _value;
		}
		#region 序列化流程分支
		/// <summary>
		/// 反序列化流程分支
		/// </summary>
		/// <param name="data">数据拷贝对象</param>
		internal override void OnLoadExtension( IGetData data )
		{
			base.OnLoadExtension( data );
			#region 反序列化名称中的表达式
		#line 45 "FmtClassByJson.zs"
			// The two flat strings are read first, then the key from the nested object under
			// aifd(). All three use distinct keys, so each value round-trips independently of the
			// others.
			this.SetTitle( base.ReadString( data,Core2.ResourceKeys.buhy() ) );
			this.SetPayload( base.ReadString( data,Core2.ResourceKeys.bdas() ) );
			IGetData obj=data.GetIGetDataValue( Core2.ResourceKeys.aifd() );
			this.SetKey( obj.GetStringValue( Core2.ResourceKeys.ajwg() ) );
		#line default
			#endregion
		}
		/// <summary>
		/// 序列化流程分支
		/// </summary>
		/// <param name="data">数据提交对象</param>
		internal override void OnSaveExtension( ISetData data )
		{
			base.OnSaveExtension( data );
			#region 序列化名称中的表达式
		#line 45 "FmtClassByJson.zs"
			base.WriteString( data,Core2.ResourceKeys.buhy(),this.GetTitle() );
			base.WriteString( data,Core2.ResourceKeys.bdas(),this.GetPayload() );
			// A new nested object under aifd() carries the key under ajwg(), matching the two-step
			// read in OnLoadExtension.
			ISetData obj=data.CreateISetData();
			obj.SetValue( Core2.ResourceKeys.ajwg(),this.GetKey() );
			data.SetISetDataValue( Core2.ResourceKeys.aifd(),obj );
		#line default
			#endregion
		}
		/// <summary>
		/// 反序列化流程分支的结果对象
		/// </summary>
		/// <param name="data">数据拷贝对象</param>
		internal override void OnLoadTail( IGetData data )
		{
			// There is no child node, so both tail hooks only pass through to the base.
			base.OnLoadTail( data );
		}
		/// <summary>
		/// 序列化流程分支的结果对象
		/// </summary>
		/// <param name="data">数据提交对象</param>
		internal override void OnSaveTail( ISetData data )
		{
			base.OnSaveTail( data );
		}
		#endregion
		#region 流程分支的绘制
		/// <summary>
		/// 绘制流程的属性控件
		/// </summary>
		internal override void BuildProperties( CodeBlock frame )
		{
			// The frame offers neither setter nor getter, only an initializer. The declaration
			// below combines scalar fields, a raw field bound to aifd(), a quoted field bound to
			// bdas(), and a dictionary field bound to buhy().
			base.BuildProperties( frame );
			frame.Name(Core2.ResourceKeys.ahpr());
			frame.Category(Core2.ResourceKeys.ahpr());
			frame.Text(Core2.ResourceKeys.bddd());
			frame.Fallback(Core2.ResourceKeys.bugt());
			frame.HasSetter(false);
			frame.HasGetter(false);
			frame.HasInit(true);
			frame.Init(Core2.ResourceKeys.ahpr());
			// The dictionary field's table maps each resource key to one resource value. A
			// Dictionary collection initializer throws ArgumentException when two keys are equal,
			// so every key in the table must return a distinct string or building the frame fails.
			frame.AddDeclaration( new Nodes.ClassDeclaration( Core2.ResourceKeys.ahpr(),false,Core2.ResourceKeys.ahpr() ,new FieldEntry[]{
				new Nodes.ScalarField( Core2.ResourceKeys.buhz(),Core2.ResourceKeys.ahpr() ),
				new Nodes.RawField( Core2.ResourceKeys.ajep(),Core2.ResourceKeys.aifd() ),
				new Nodes.ScalarField( Core2.ResourceKeys.buia(),Core2.ResourceKeys.ahpr() ),
				new Nodes.QuotedField( Core2.ResourceKeys.ahpr(),Core2.ResourceKeys.bdas(),Core2.ResourceKeys.buib() ),
				new Nodes.DictionaryField( Core2.ResourceKeys.aqib(),Core2.ResourceKeys.buhy(),new Dictionary<string,string>{
				{Core2.ResourceKeys.benf(), Core2.ResourceKeys.buic()},
				{Core2.ResourceKeys.aqib(), Core2.ResourceKeys.buid()},
				{Core2.ResourceKeys.beng(), Core2.ResourceKeys.buie()},
				{Core2.ResourceKeys.buif(), Core2.ResourceKeys.buig()},
				{Core2.ResourceKeys.buih(), Core2.ResourceKeys.buii()},
				{Core2.ResourceKeys.buij(), Core2.ResourceKeys.buik()},
				{Core2.ResourceKeys.benh(), Core2.ResourceKeys.buil()},
				{Core2.ResourceKeys.buim(), Core2.ResourceKeys.buin()},
				{Core2.ResourceKeys.buio(), Core2.ResourceKeys.buip()},
				{Core2.ResourceKeys.buiq(), Core2.ResourceKeys.buir()},
				{Core2.ResourceKeys.buis(), Core2.ResourceKeys.buit()},
				{Core2.ResourceKeys.buiu(), Core2.ResourceKeys.buiv()},
				{Core2.ResourceKeys.buiw(), Core2.ResourceKeys.buix()},
				{Core2.ResourceKeys.bjgv(), Core2.ResourceKeys.buiy()},
				{Core2.ResourceKeys.buiz(), Core2.ResourceKeys.buja()},
				{Core2.ResourceKeys.ajbh(), Core2.ResourceKeys.bujb()},
				{Core2.ResourceKeys.ajax(), Core2.ResourceKeys.bujc()},
				{Core2.ResourceKeys.bujd(), Core2.ResourceKeys.buje()},
				}),
			} ) );
		}
		/// <summary>
		/// 绘制流程的语言子句
		/// </summary>
		/// <param name="writer">语句书写器</param>
		/// <param name="context">语句编码上下文对象</param>
		/// <param name="fmtClass">表达式格式化对象</param>
		internal override void GenerateBody( QuanoTec.Sys.GenCode.LanguageWriter writer,Nodes.ItemCatalog context,WriteOptions fmtClass )
		{
			base.GenerateBody( writer,context,fmtClass );
			// The stored key is not written as-is; the base helper resolves it against the catalog
			// and format options first.
			string name=base.LookupText( this.GetKey(),context,fmtClass );
			string ret=this.GetTitle();
			// The title is the first argument, the payload is the single ParamInfo flagged true,
			// and the resolved key is the third argument. For example, title T, payload J and
			// resolved text N become WriteQualifiedCall(T, [J], N, false).
			writer.WriteQualifiedCall( ret,new DataAccess2.ParamInfo[]{
			new DataAccess2.ParamInfo( this.GetPayload(),true),
			}, name,false );
		}
		#endregion
		#region 标题、备注、参数
		[System.Runtime.CompilerServices.SpecialName]
		internal override string Kind
		{
		get
		{
			// Kind returns bujf(), a value no other node type here uses.
			return Core2.ResourceKeys.bujf();
		}
		}
		internal override void BuildLayout( ScriptGenerator coll )
		{
			base.BuildLayout( coll );
			// All three stored values share the bujg() group: the aifd() reference is added as a
			// method, the payload as a property entry and the title as a property.
			coll.AddMethod(Core2.ResourceKeys.aifd(),Core2.ResourceKeys.bujg());
			coll.AddPropertyEntry(Core2.ResourceKeys.bdas(),Core2.ResourceKeys.bujg());
			coll.AddProperty(Core2.ResourceKeys.buhy(),Core2.ResourceKeys.bujg());
		}
		#endregion
	}
}
