/*
 * Holds one string value and writes it on a new line after the prefix ahrc(). The value is saved
 * and loaded under akso() in the extension stage. There is no child, so the tail stages only pass
 * through to the base. A static factory builds instances through the flow model registry and sets
 * the value, so other code can create this node from plain text.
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
	/// 流程块 RunParams
	/// </summary>
	internal class SingleStringNode: CodeGen.Pages.LineEndWriter
	{
		/// <summary>
		/// 语句内容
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
		#line 48 "RunParams.zs"
			// The value is read under akso(), the same key OnSaveExtension writes and the numeric
			// field in BuildProperties is bound to.
			this.SetValue( base.ReadString( data,Core2.ResourceKeys.akso() ) );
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
		#line 48 "RunParams.zs"
			base.WriteString( data,Core2.ResourceKeys.akso(),this.GetValue() );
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
			// The frame offers a setter and a getter with no initializer. Its class declaration
			// holds a scalar field under buji() and a numeric field bound to akso().
			base.BuildProperties( frame );
			frame.Name(Core2.ResourceKeys.ahpr());
			frame.Category(Core2.ResourceKeys.bujh());
			frame.Text(Core2.ResourceKeys.bddt());
			frame.Fallback(Core2.ResourceKeys.bugt());
			frame.HasSetter(true);
			frame.Setter(Core2.ResourceKeys.ahpr());
			frame.HasGetter(true);
			frame.Getter(Core2.ResourceKeys.ahpr());
			frame.HasInit(false);
			frame.AddDeclaration( new Nodes.ClassDeclaration( Core2.ResourceKeys.ahpr(),false,Core2.ResourceKeys.ahpr() ,new FieldEntry[]{
				new Nodes.ScalarField( Core2.ResourceKeys.buji(),Core2.ResourceKeys.ahpr() ),
				new Nodes.NumberField( Core2.ResourceKeys.ahpr(),Core2.ResourceKeys.akso() ),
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
			// WriteLine runs before the text, so the line break comes before the value, not after
			// it. For a value V the new line reads ahrc() + V, and a null V adds only the prefix,
			// because string concatenation treats null as empty.
			writer.WriteLine();
			writer.WriteString( Core2.ResourceKeys.ahrc()+this.GetValue() );
		}
		#endregion
		#region 标题、备注、参数
		[System.Runtime.CompilerServices.SpecialName]
		internal override string Kind
		{
		get
		{
			// This is the same bujj() value that ChildExpressionNode returns.
			return Core2.ResourceKeys.bujj();
		}
		}
		internal override void BuildLayout( ScriptGenerator coll )
		{
			base.BuildLayout( coll );
			// The value is registered as a property entry in the bujk() group, as in
			// ChildExpressionNode and OptionalChildNode.
			coll.AddPropertyEntry(Core2.ResourceKeys.akso(),Core2.ResourceKeys.bujk());
		}
		#endregion
		/// <summary>
		/// 创建流程分支的实例对象
		/// </summary>
		/// <returns>流程分支</returns>
		internal static SingleStringNode Create( TypeRegistry registry,string content )
		{
			// The shape registered under awtt() must be a SingleStringNode. Otherwise the as-cast
			// returns null and the SetValue call below throws a NullReferenceException.
			SingleStringNode ret= QuanoTec.Flow.FlowModelRegister._CreateShape( Core2.ResourceKeys.awtt(),registry ) as SingleStringNode;
			ret.SetValue( content );
			return ret;
		}
	}
}
