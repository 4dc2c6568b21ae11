/*
 * Carries a text value and an optional child flow block of type LineEndWriter. The text is saved
 * in the extension stage and the child in the tail stage. Generation writes nothing of its own:
 * after the base output it passes the writer, catalog and options to the child, if one is
 * attached. The property frame offers a getter and setter, a class declaration for the text, and a
 * separate property declaration for the child slot under bujl().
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
	/// 流程块 RunReturn
	/// </summary>
	internal class OptionalChildNode: CodeGen.Pages.LineEndWriter
	{
		/// <summary>
		/// 语句内容
		/// </summary>
		private string text;
		[System.Runtime.CompilerServices.SpecialName]
		public string GetText()
		{
			return this.text;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void SetText( string _value )
		{
			this.text=_value;
		}
		/// <summary>
		/// 返回值
		/// </summary>
		private CodeGen.Pages.LineEndWriter child;
		[System.Runtime.CompilerServices.SpecialName]
		public CodeGen.Pages.LineEndWriter GetChild()
		{
			return this.child;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void SetChild( CodeGen.Pages.LineEndWriter _value )
		{
			this.child=_value;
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
		#line 48 "RunReturn.zs"
			// The text is read under akso(), the same key ChildExpressionNode and SingleStringNode
			// use for their strings.
			this.SetText( base.ReadString( data,Core2.ResourceKeys.akso() ) );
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
		#line 48 "RunReturn.zs"
			base.WriteString( data,Core2.ResourceKeys.akso(),this.GetText() );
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
			#region 反序列化名称中的流程块
		#line 51 "RunReturn.zs"
			// ReadChild is used instead of ReadNode because the slot holds a LineEndWriter block.
			// The bujl() key must match the WriteChild call in OnSaveTail.
			this.SetChild( base.ReadChild( data,Core2.ResourceKeys.bujl() ) );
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
			#region 序列化名称中的流程块
		#line 51 "RunReturn.zs"
			base.WriteChild( data,Core2.ResourceKeys.bujl(),this.GetChild() );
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
			base.BuildProperties( frame );
			frame.Name(Core2.ResourceKeys.ahpr());
			frame.Category(Core2.ResourceKeys.bujm());
			frame.Text(Core2.ResourceKeys.bddt());
			frame.Fallback(Core2.ResourceKeys.bugt());
			frame.HasSetter(true);
			frame.Setter(Core2.ResourceKeys.ahpr());
			frame.HasGetter(true);
			frame.Getter(Core2.ResourceKeys.ahpr());
			frame.HasInit(false);
			// The class declaration holds a scalar field and a numeric field bound to akso(), the
			// key the text is stored under.
			frame.AddDeclaration( new Nodes.ClassDeclaration( Core2.ResourceKeys.ahpr(),false,Core2.ResourceKeys.ahpr() ,new FieldEntry[]{
				new Nodes.ScalarField( Core2.ResourceKeys.buji(),Core2.ResourceKeys.ahpr() ),
				new Nodes.NumberField( Core2.ResourceKeys.ahpr(),Core2.ResourceKeys.akso() ),
			} ) );
		// The second declaration describes the child slot under bujl(), with a single scalar
		// field. Unlike the class declaration above, it passes true as its flag.
		frame.AddDeclaration( new Nodes.PropertyDeclaration( Core2.ResourceKeys.bujl(),true,Core2.ResourceKeys.ahpr(),new FieldEntry[]{
			new Nodes.ScalarField( Core2.ResourceKeys.bujn(),Core2.ResourceKeys.ahpr() ),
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
			// When no child is attached, only the base output is produced and the call returns
			// without writing anything further.
			if(

		#line 50 "RunReturn.zs"
			this.GetChild()!=null
		#line default

			)
			{
			#region 绘制语言子句, 如果流程块不为 NULL 就进行绘制
			this.GetChild().GenerateBody( writer,context,fmtClass );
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
			return Core2.ResourceKeys.bujo();
		}
		}
		internal override void BuildLayout( ScriptGenerator coll )
		{
			base.BuildLayout( coll );
			// The text goes into the same bujk() group that ChildExpressionNode uses for its
			// label, and the child slot is added as a placeholder under bujp().
			coll.AddPropertyEntry(Core2.ResourceKeys.akso(),Core2.ResourceKeys.bujk());
			coll.AddPlaceholder(Core2.ResourceKeys.bujl(),Core2.ResourceKeys.bujp());
		}
		#endregion
	}
}
