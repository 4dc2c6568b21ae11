/*
 * Holds one string and writes it between two copies of the same resource string, aiyr(). The value
 * is saved in the extension stage under bdas(), and the tail stage adds nothing beyond the base.
 * Generation switches on the writer's language but has only a default branch, so every language
 * gets the same output.
 */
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
	/// 流程块 CommentLineno
	/// </summary>
	internal class QuotedValueNode: CodeGen.Pages.NodeBase
	{
		/// <summary>
		/// 注释信息
		/// </summary>
		private string value;
		[System.Runtime.CompilerServices.SpecialName]
		public string GetValue()
		{
			return this.value;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void SetValue( string _value )
		{
			this.value=_value;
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
		#line 45 "CommentLineno.zs"
			// The value is read under bdas(), the key that OnSaveExtension writes and that the
			// numeric field in BuildProperties is bound to.
			this.SetValue( base.ReadString( data,Core2.ResourceKeys.bdas() ) );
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
		#line 45 "CommentLineno.zs"
			base.WriteString( data,Core2.ResourceKeys.bdas(),this.GetValue() );
		#line default
			#endregion
		}
		/// <summary>
		/// 反序列化流程分支的结果对象
		/// </summary>
		/// <param name="data">数据拷贝对象</param>
		internal override void OnLoadTail( IGetData data )
		{
			// There is no child node, so both tail hooks only forward to the base.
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
			// The frame offers neither setter nor getter, only an initializer. Its class
			// declaration has a scalar field under bujw() and a numeric field bound to bdas().
			base.BuildProperties( frame );
			frame.Name(Core2.ResourceKeys.ahpr());
			frame.Category(Core2.ResourceKeys.ahpr());
			frame.Text(Core2.ResourceKeys.bdcv());
			frame.Fallback(Core2.ResourceKeys.bugt());
			frame.HasSetter(false);
			frame.HasGetter(false);
			frame.HasInit(true);
			frame.Init(Core2.ResourceKeys.ahpr());
			frame.AddDeclaration( new Nodes.ClassDeclaration( Core2.ResourceKeys.ahpr(),false,Core2.ResourceKeys.ahpr() ,new FieldEntry[]{
				new Nodes.ScalarField( Core2.ResourceKeys.bujw(),Core2.ResourceKeys.ahpr() ),
				new Nodes.NumberField( Core2.ResourceKeys.ahpr(),Core2.ResourceKeys.bdas() ),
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
			switch( 
		#line 50 "CommentLineno.zs"
			writer.Language
		#line default

			)
			{
			default:
			{
			// For a value V the output is aiyr() + V + aiyr(). string.Concat treats null as empty,
			// so an unset value yields the two delimiters next to each other.
			writer.WriteString( string.Concat(Core2.ResourceKeys.aiyr(),this.GetValue(),Core2.ResourceKeys.aiyr() ));
			break;
			}
			}
		}
		#endregion
		#region 标题、备注、参数
		[System.Runtime.CompilerServices.SpecialName]
		internal override string Kind
		{
		get
		{
			return Core2.ResourceKeys.bujx();
		}
		}
		internal override void BuildLayout( ScriptGenerator coll )
		{
			base.BuildLayout( coll );
			// The single stored value is shown as a property entry under the bujy() group.
			coll.AddPropertyEntry(Core2.ResourceKeys.bdas(),Core2.ResourceKeys.bujy());
		}
		#endregion
	}
}
