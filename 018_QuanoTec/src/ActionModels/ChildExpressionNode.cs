/*
 * Holds a label string and one child expression node, saves and loads both through the base
 * class's extension and tail hooks, and produces code only by handing off to the child. The label
 * is stored in the extension stage under akso(). The child is stored in the tail stage under
 * avjq(), so each value must be read back in the same stage it was written. Generation runs the
 * base output first and then the child's GenerateBody if a child is set. A node without an
 * expression therefore adds nothing beyond what the base writes.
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
	/// 流程块 RunExecute
	/// </summary>
	internal class ChildExpressionNode: CodeGen.Pages.NodeBase
	{
		/// <summary>
		/// 语句内容
		/// </summary>
		private string label;
		[System.Runtime.CompilerServices.SpecialName]
		public string GetLabel()
		{
			return this.label;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void SetLabel( string _value )
		{
			this.label=_value;
		}
		/// <summary>
		/// 表达式
		/// </summary>
		private CodeGen.Pages.NodeBase expression;
		[System.Runtime.CompilerServices.SpecialName]
		public CodeGen.Pages.NodeBase GetExpression()
		{
			return this.expression;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void SetExpression( CodeGen.Pages.NodeBase _value )
		{
			this.expression=_value;
		}
		#region 序列化流程分支
		/// <summary>
		/// 反序列化流程分支
		/// </summary>
		/// <param name="data">数据拷贝对象</param>
		internal override void OnLoadExtension( IGetData data )
		{
			// Base state is loaded before this node's own field, in the same order OnSaveExtension
			// writes it.
			base.OnLoadExtension( data );
			#region 反序列化名称中的表达式
		#line 48 "RunExecute.zs"
			// The label is read with the same akso() key that OnSaveExtension writes with; if the
			// two keys differ, a saved label will not load back.
			this.SetLabel( base.ReadString( data,Core2.ResourceKeys.akso() ) );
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
		#line 48 "RunExecute.zs"
			base.WriteString( data,Core2.ResourceKeys.akso(),this.GetLabel() );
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
			#region 反序列化名称中的表达式
		#line 51 "RunExecute.zs"
			// The child node is restored in the tail stage, after all extension data, through the
			// base ReadNode. The avjq() key must match the WriteNode call in OnSaveTail.
			this.SetExpression( base.ReadNode( data,Core2.ResourceKeys.avjq() ) );
		#line default
			#endregion
		}
		/// <summary>
		/// 序列化流程分支的结果对象
		/// </summary>
		/// <param name="data">数据提交对象</param>
		internal override void OnSaveTail( ISetData data )
		{
			base.OnSaveTail( data );
			#region 序列化名称中的表达式
		#line 51 "RunExecute.zs"
			base.WriteNode( data,Core2.ResourceKeys.avjq(),this.GetExpression() );
		#line default
			#endregion
		}
		#endregion
		
		#region 流程分支的绘制
		/// <summary>
		/// 绘制流程的属性控件
		/// </summary>
		internal override void BuildProperties( CodeBlock frame )
		{
			// The frame offers neither setter nor getter, only an initializer. It gets one method
			// declaration under avjq() with a scalar field and a numeric field, and the numeric
			// field is bound to the same akso() key that stores the label.
			base.BuildProperties( frame );
			frame.Name(Core2.ResourceKeys.ahpr());
			frame.Category(Core2.ResourceKeys.bujq());
			frame.Text(Core2.ResourceKeys.bddt());
			frame.Fallback(Core2.ResourceKeys.bugt());
			frame.HasSetter(false);
			frame.HasGetter(false);
			frame.HasInit(true);
			frame.Init(Core2.ResourceKeys.ahpr());
			frame.AddDeclaration( new Nodes.MethodDeclaration( Core2.ResourceKeys.avjq(),false,Core2.ResourceKeys.ahpr() ,new FieldEntry[]{
				new Nodes.ScalarField( Core2.ResourceKeys.buji(),Core2.ResourceKeys.ahpr() ),
				new Nodes.NumberField( Core2.ResourceKeys.ahpr(),Core2.ResourceKeys.akso() ),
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
			// Without this check, a newly created node, or one loaded with no expression, would
			// throw here. In that case nothing past the base output is written.
			if(

		#line 50 "RunExecute.zs"
			this.GetExpression()!=null
		#line default

			)
			{
			#region 绘制语言子句, 如果表达式不为 NULL 就进行绘制
			this.GetExpression().GenerateBody( writer,context,fmtClass );
			#endregion
			}
		}
		#endregion
		#region 标题、备注、参数
		[System.Runtime.CompilerServices.SpecialName]
		internal override string Kind
		{
		get
		{
			// This is the same bujj() value that SingleStringNode returns, so Kind alone does not
			// tell these two node types apart.
			return Core2.ResourceKeys.bujj();
		}
		}
		internal override void BuildLayout( ScriptGenerator coll )
		{
			base.BuildLayout( coll );
			// Both stored values go into the same bujk() group: the child slot avjq() as a header
			// copy and the label akso() as a property entry.
			coll.AddHeaderCopy(Core2.ResourceKeys.avjq(),Core2.ResourceKeys.bujk());
			coll.AddPropertyEntry(Core2.ResourceKeys.akso(),Core2.ResourceKeys.bujk());
		}
		#endregion
	}
}
