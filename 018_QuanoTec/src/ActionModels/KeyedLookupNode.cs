/*
 * Stores a key, a label, a reference name and a child expression, and generates one statement that
 * joins the referenced field's description with the rendered child. Key and label are flat
 * strings. The reference is kept in a nested data object under aifd(), which is created new on
 * each save and read back in two steps on load. The child is saved separately in the tail stage.
 * At generation time the reference name is resolved through the ItemCatalog, and if it resolves to
 * nothing, no statement is written. The statement's leading text depends on the target language:
 * the field's title for ZmScript, a fixed resource string for every other language.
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
	/// 流程块 ExceptionMd
	/// </summary>
	internal class KeyedLookupNode: CodeGen.Pages.LineEndWriter
	{
		/// <summary>
		/// Saved and loaded under bukd() in the extension stage, next to the label.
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
			this.key=_value;
		}
		/// <summary>
		/// 异常类型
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
		/// 异常流程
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
			#region 反序列化名称中的表达式
		#line 45 "ExceptionModelAppoint.zs"
			// Key and label use separate flat keys, bukd() and buke(), which must match the two
			// WriteString calls in OnSaveExtension.
			this.SetKey( base.ReadString( data,Core2.ResourceKeys.bukd() ) );
			this.SetLabel( base.ReadString( data,Core2.ResourceKeys.buke() ) );
		#line default
			#endregion
			#region 反序列化名称中的引用变量
		#line 48 "ExceptionModelAppoint.zs"
			// The reference sits one level down. A nested IGetData under aifd() holds the name
			// under ajwg(), the same shape that OnSaveExtension builds.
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
			#region 序列化名称中的表达式
		#line 45 "ExceptionModelAppoint.zs"
			base.WriteString( data,Core2.ResourceKeys.bukd(),this.GetKey() );
			base.WriteString( data,Core2.ResourceKeys.buke(),this.GetLabel() );
		#line default
			#endregion
			#region 序列化名称中的引用变量
		#line 48 "ExceptionModelAppoint.zs"
			// A new nested object is built on each save so that the reference is written as its
			// own sub-record under aifd(), matching the two-step read in OnLoadExtension.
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
			#region 反序列化名称中的语句序列
		#line 52 "ExceptionModelAppoint.zs"
			// The child expression is loaded in the tail stage through ReadNode under avjq(),
			// after the extension fields.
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
			#region 序列化名称中的语句序列
		#line 52 "ExceptionModelAppoint.zs"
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
			// Unlike ChildExpressionNode, this frame offers a setter and a getter but no
			// initializer. Its method declaration holds a scalar field, a reference field bound to
			// aifd(), and a second scalar field.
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
		frame.AddDeclaration( new Nodes.MethodDeclaration( Core2.ResourceKeys.avjq(),false,Core2.ResourceKeys.ahpr() ,new FieldEntry[]{
			new Nodes.ScalarField( Core2.ResourceKeys.bujz(),Core2.ResourceKeys.ahpr() ),
			new Nodes.ReferenceField( Core2.ResourceKeys.ahpr(),Core2.ResourceKeys.aifd() ),
			new Nodes.ScalarField( Core2.ResourceKeys.bukf(),Core2.ResourceKeys.ahpr() ),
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
			// The stored reference name is looked up in the catalog, and this lookup is the only
			// gate for output: an unknown or unset name produces nothing.
			Nodes.TextFieldSet reference=context.FindField( this.GetReference() );
			if(

		#line 55 "ExceptionModelAppoint.zs"
			reference!=null
		#line default

			)
			{
			// The child expression is rendered to a string by the base helper, with aizx() passed
			// in, instead of being written directly. This lets it be placed inside the statement
			// built below.
			string name=base.RenderNodeWith( this.GetExpression(),Core2.ResourceKeys.aizx(),writer,context,fmtClass );
			string exception=reference.GetDescription();
			string format=Core2.ResourceKeys.ahxq();
			// For ZmScript the default prefix ahxq() is replaced by the referenced field's title;
			// other languages keep ahxq().
			if(

		#line 58 "ExceptionModelAppoint.zs"
			writer.Language==DallaRen.LanguageType.ZmScript
		#line default

			)
			{
			format=reference.GetTitle();
			}
			
			// The parts are joined in a fixed order. For example, prefix P, description D and
			// rendered child C give P + aiym() + D + btrw() + C + aiyq().
			writer.WriteString( format+Core2.ResourceKeys.aiym()+exception+Core2.ResourceKeys.btrw()+name+Core2.ResourceKeys.aiyq() );
			}
		}
		#endregion
		#region 标题、备注、参数
		[System.Runtime.CompilerServices.SpecialName]
		internal override string Kind
		{
		get
		{
			return Core2.ResourceKeys.bukg();
		}
		}
		internal override void BuildLayout( ScriptGenerator coll )
		{
			base.BuildLayout( coll );
			// The child slot is registered as a header copy and the reference as skipped, both
			// under the bukh() group.
			coll.AddHeaderCopy(Core2.ResourceKeys.avjq(),Core2.ResourceKeys.bukh());
			coll.AddSkipped(Core2.ResourceKeys.aifd(),Core2.ResourceKeys.bukh());
		}
		#endregion
	}
}
