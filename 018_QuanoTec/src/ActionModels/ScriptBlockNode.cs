/*
 * A fixed-text node with no stored fields. Every save and load hook only passes through to the
 * base, and generation writes the resource string buju() after the base output. The property frame
 * offers no getter or setter, only an initializer, plus one class declaration with a single scalar
 * field. Layout adds nothing beyond what the base registers.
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
	/// 流程块 CommentMultiho
	/// </summary>
	internal class ScriptBlockNode: CodeGen.Pages.NodeBase
	{
		#region 序列化流程分支
		/// <summary>
		/// 反序列化流程分支
		/// </summary>
		/// <param name="data">数据拷贝对象</param>
		internal override void OnLoadExtension( IGetData data )
		{
			// The node has no state of its own, so only base data is read; the other three hooks
			// likewise only call the base.
			base.OnLoadExtension( data );
		}
		/// <summary>
		/// 序列化流程分支
		/// </summary>
		/// <param name="data">数据提交对象</param>
		internal override void OnSaveExtension( ISetData data )
		{
			base.OnSaveExtension( data );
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
			// The frame matches ScriptTerminatorNode except that its single scalar field uses the
			// key bujt().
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
				new Nodes.ScalarField( Core2.ResourceKeys.bujt(),Core2.ResourceKeys.ahpr() ),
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
			// The base output comes first, so the fixed text is added after whatever the base
			// writes.
			base.GenerateBody( writer,context,fmtClass );
			if( 
		#line 50 "CommentMultiho.zs"
			writer.Language==DallaRen.LanguageType.JavaScript
		#line default

			)
			{
			writer.WriteString( Core2.ResourceKeys.buju() );
			}
			else
			{
			writer.WriteString( Core2.ResourceKeys.buju() );
			}
		}
		#endregion
		#region 标题、备注、参数
		[System.Runtime.CompilerServices.SpecialName]
		internal override string Kind
		{
		get
		{
			// This Kind value, bujv(), is what separates this node from ScriptTerminatorNode,
			// whose structure is otherwise the same.
			return Core2.ResourceKeys.bujv();
		}
		}
		internal override void BuildLayout( ScriptGenerator coll )
		{
			// No layout entries are added because the node has no stored values to show.
			base.BuildLayout( coll );
		}
		#endregion
	}
}
