/*
 * A fixed-text node with no stored fields that picks its output by target language: JavaScript
 * writers get boet(), all other languages get boeu(). The save and load hooks only pass through to
 * the base, and layout registers nothing extra. The property frame matches ScriptBlockNode except
 * for the key of its scalar field, bujr().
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
	/// 流程块 CommentMultiwo
	/// </summary>
	internal class ScriptTerminatorNode: CodeGen.Pages.NodeBase
	{
		#region 序列化流程分支
		/// <summary>
		/// 反序列化流程分支
		/// </summary>
		/// <param name="data">数据拷贝对象</param>
		internal override void OnLoadExtension( IGetData data )
		{
			// There is no state to load; each of the four save and load hooks only calls the base.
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
			// The frame offers no getter or setter, only an initializer, with one class
			// declaration that holds a single scalar field under bujr().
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
				new Nodes.ScalarField( Core2.ResourceKeys.bujr(),Core2.ResourceKeys.ahpr() ),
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
			// Only the JavaScript language gets boet(); any other value of writer.Language goes to
			// the else branch and writes boeu().
			if( 
		#line 50 "CommentMultiwo.zs"
			writer.Language==DallaRen.LanguageType.JavaScript
		#line default

			)
			{
			writer.WriteString( Core2.ResourceKeys.boet() );
			}
			else
			{
			writer.WriteString( Core2.ResourceKeys.boeu() );
			}
		}
		#endregion
		#region 标题、备注、参数
		[System.Runtime.CompilerServices.SpecialName]
		internal override string Kind
		{
		get
		{
			// Kind returns bujs(), which sets this node apart from ScriptBlockNode's bujv().
			return Core2.ResourceKeys.bujs();
		}
		}
		internal override void BuildLayout( ScriptGenerator coll )
		{
			// Nothing is added to the layout because the node stores no values.
			base.BuildLayout( coll );
		}
		#endregion
	}
}
