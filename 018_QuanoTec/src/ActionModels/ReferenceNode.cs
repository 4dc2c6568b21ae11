/*
 * Stores only the name of a referenced field. At generation time it looks that field up in the
 * ItemCatalog and writes one statement from the field's description and its title mapped to the
 * target language. The name is kept in a nested data object under aifd() that holds ajwg(), the
 * same layout KeyedLookupNode uses for its reference. There are no child nodes, so the tail stages
 * only pass through to the base. If the name is not found in the catalog, nothing is written.
 */
using System;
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
	/// 流程块 Exception
	/// </summary>
	internal class ReferenceNode: CodeGen.Pages.LineEndWriter
	{
		/// <summary>
		/// 引用异常对象
		/// </summary>
		private string reference;
		[System.Runtime.CompilerServices.SpecialName]
		public string GetReference()
		{
			return this.reference;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void SetReference( string _value )
		{
			this.reference=_value;
		}
		#region 序列化流程分支
		/// <summary>
		/// 反序列化流程分支
		/// </summary>
		/// <param name="data">数据拷贝对象</param>
		internal override void OnLoadExtension( IGetData data )
		{
			base.OnLoadExtension( data );
			#region 反序列化名称中的引用变量
		#line 48 "Exception.zs"
			// The name is read in two steps: first the nested object under aifd(), then the string
			// under ajwg() inside it.
			IGetData obj=data.GetIGetDataValue( Core2.ResourceKeys.aifd() );
			this.SetReference( obj.GetStringValue( Core2.ResourceKeys.ajwg() ) );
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
			#region 序列化名称中的引用变量
		#line 48 "Exception.zs"
			// A new nested object is created on each save and attached under aifd(), the shape
			// OnLoadExtension expects.
			ISetData obj=data.CreateISetData();
			obj.SetValue( Core2.ResourceKeys.ajwg(),this.GetReference() );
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
			base.BuildProperties( frame );
			frame.Name(Core2.ResourceKeys.ahpr());
			frame.Category(Core2.ResourceKeys.ahpr());
			frame.Text(Core2.ResourceKeys.bdcx());
			frame.Fallback(Core2.ResourceKeys.bugt());
			frame.HasSetter(true);
			frame.Setter(Core2.ResourceKeys.ahpr());
			frame.HasGetter(true);
			frame.Getter(Core2.ResourceKeys.ahpr());
			frame.HasInit(false);
			// The frame offers a setter and a getter but no initializer. Its class declaration
			// holds a scalar field, a reference field bound to aifd(), and a second scalar field
			// under buka().
			frame.AddDeclaration( new Nodes.ClassDeclaration( Core2.ResourceKeys.ahpr(),false,Core2.ResourceKeys.ahpr() ,new FieldEntry[]{
				new Nodes.ScalarField( Core2.ResourceKeys.bujz(),Core2.ResourceKeys.ahpr() ),
				new Nodes.ReferenceField( Core2.ResourceKeys.ahpr(),Core2.ResourceKeys.aifd() ),
				new Nodes.ScalarField( Core2.ResourceKeys.buka(),Core2.ResourceKeys.ahpr() ),
			} ) );
		}
		/// <summary>
		/// 绘制流程的语言子句(代码段落结束后加换行)
		/// </summary>
		/// <param name="writer">语句书写器</param>
		/// <param name="context">语句编码上下文对象</param>
		/// <param name="fmtClass">表达式格式化对象</param>
		internal override void GenerateBody( QuanoTec.Sys.GenCode.LanguageWriter writer,Nodes.ItemCatalog context,WriteOptions fmtClass )
		{
			base.GenerateBody( writer,context,fmtClass );
			// The catalog lookup is the only gate: an unset or unknown reference name makes this
			// node emit nothing.
			Nodes.TextFieldSet reference=context.FindField( this.GetReference() );
			if(

		#line 53 "Exception.zs"
			reference!=null
		#line default

			)
			{
			// The field's description goes through the base EnsureText before it is used as the
			// middle part of the statement.
			string name=base.EnsureText( reference.GetDescription() );
			string format=Core2.ResourceKeys.ahxq();
			// ZmScript takes the field's title as the prefix; all other languages keep ahxq().
			if(

		#line 55 "Exception.zs"
			writer.Language==DallaRen.LanguageType.ZmScript
		#line default

			)
			{
			format=reference.GetTitle();
			}
			
			// The title is also mapped to a type name for the writer's language. Under ZmScript
			// the title therefore appears twice, once unchanged as the prefix and once mapped
			// here.
			string modifier=Utilities.ScriptHelpers.MapTypeName( reference.GetTitle(),writer.Language );
			// The parts are joined in a fixed order. For example, prefix P, text N and mapped type
			// M give P + aiym() + N + btrw() + M + aiyq().
			writer.WriteString( format+Core2.ResourceKeys.aiym()+name+Core2.ResourceKeys.btrw()+modifier+Core2.ResourceKeys.aiyq() );
			}
		}
		#endregion
		#region 标题、备注、参数
		[System.Runtime.CompilerServices.SpecialName]
		internal override string Kind
		{
		get
		{
			return Core2.ResourceKeys.bukb();
		}
		}
		internal override void BuildLayout( ScriptGenerator coll )
		{
			base.BuildLayout( coll );
			// Only the reference is registered, as a skipped entry under bukc().
			coll.AddSkipped(Core2.ResourceKeys.aifd(),Core2.ResourceKeys.bukc());
		}
		#endregion
	}
}
