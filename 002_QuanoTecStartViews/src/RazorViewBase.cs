/*
 * Base for generated Razor views: each instance buffers its output in a private StringBuilder
 * through Writer, HTML-encoding plain strings and objects while literals, HtmlString and
 * StringBuilder pass through unchanged. RazorRenderEngine sets Model and ViewContext, runs
 * ExecuteAsync and links layouts to their content through ChildView, so RenderBody and
 * RenderSection in a layout read the child's buffer and the sections it defined. The attribute
 * methods follow the Razor sequence of begin, values, end and share one AttributeInfo field, so
 * only one attribute can be open at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace QuanoTec.StartViews
{
	public abstract class RazorViewBase
	{
		#region 构造器

		/// <summary>
		/// Set by the running view; RazorRenderEngine renders the named view as this view's layout
		/// when the value is not blank.
		/// </summary>
		public string Layout { get; set; }

		/// <summary>
		/// Both read through ViewContext, so they throw NullReferenceException until ViewContext
		/// has been assigned.
		/// </summary>
		public ViewContextViewData ViewData => ViewContext.ViewData;
		public object ViewBag => ViewContext.ViewBag;

		/// <summary>
		/// Writer starts as a StringWriter over _sb, so everything written lands in Value; Html is
		/// bound to this view for Raw.
		/// </summary>
		protected RazorViewBase()
		{
			_writer = new StringWriter(_sb);
			Writer = _writer;
			Html = new HtmlHelper(this);
		}

		public virtual async Task ExecuteAsync()
		{
		}

		/// <summary>
		/// The partial shares this view's model and context, runs into its own buffer, and that
		/// buffer is then copied unencoded into this view's writer.
		/// </summary>
		public void PartialView(RazorViewBase view)
		{
			view.Model = this.Model;
			view.ViewContext = this.ViewContext;
			view.ExecuteAsync().Wait();
			Writer.Write(view.Value);
		}

		public void PartialView<T>(T view) where T : RazorViewBase
		{
			PartialView((RazorViewBase)view);
		}

		#endregion

		#region 属性

		public ViewContext ViewContext { get; internal set; }

		public virtual object Model
		{
			get { return _model; }
			internal set { _model = value; }
		}
		#endregion
		#region 变量

		private TextWriter _writer;

		private StringBuilder _sb = new StringBuilder(100);

		protected object _model;
		#endregion

		#region 方法

		#region Write

		/// <summary>
		/// Writes unencoded.
		/// </summary>
		public void WriteLiteral(string str)
		{
			Writer.Write(str);
		}

		/// <summary>
		/// Writes markup as is, like WriteLiteral.
		/// </summary>
		public Task WriteAsync(string str)
		{
			return Writer.WriteAsync(str);
		}

		/// <summary>
		/// Null writes nothing; any other object goes through Write(string) and is therefore
		/// HTML-encoded.
		/// </summary>
		public void WriteLiteral(object str)
		{
			if (str != null)
				Write(str?.ToString() ?? "");
		}

		/// <summary>
		/// HTML-encodes before writing, so "&lt;b&gt;" is written as "&amp;lt;b&amp;gt;".
		/// </summary>
		public void Write(string str)
		{
			Writer.Write(WebUtility.HtmlEncode(str));
		}
		/// <summary>
		/// Dates are written in the current culture's long date format, without the time.
		/// </summary>
		public void Write(DateTime str)
		{
			Writer.Write(WebUtility.HtmlEncode(str.ToLongDateString()));
		}

		public void Write(object str)
		{
			if (str != null)
				Write(str?.ToString() ?? "");
		}

		#region HtmlHelper
		/// <summary>
		/// Html.Raw has already written its markup and returns the helper, so writing the helper
		/// itself adds nothing.
		/// </summary>
		public void Write(HtmlHelper str)
		{
		}
		public void Write(DateTime? str)
		{
			if (str.HasValue)
				this.Write(str.Value);
		}

		/// <summary>
		/// Copies the builder's text unencoded.
		/// </summary>
		public void Write(StringBuilder str)
		{
			Writer.Write(str.ToString());
		}

		public void Write(HtmlString str)
		{
			str.WriteTo(Writer);
		}
		#endregion
		protected HtmlHelper Html { get; set; }

		#endregion

		#region Section

		/// <summary>
		/// 输出某块视图  block 视图中 只支持 html  其他代码块 涉及字符串代码  需要HtmlEncode操作
		/// base中定义，子视图调用
		/// </summary>
		/// <param name="act"></param>
		protected virtual void DefineSection(string name, Func<Task> act)
		{
			// Sections are kept on the view that defines them; Dictionary.Add throws
			// ArgumentException for a second section with the same name.
			_cacheSections.Value.Add(name, act);
		}

		/// <summary>
		/// 渲染block视图中的代码块
		/// 非base中定义 ，而是调用后面 渲染
		/// </summary>
		/// <param name="sectionName"></param>
		public HtmlString RenderSection(string sectionName, bool required = false)
		{
			// Runs in the layout: the child's section writes to the child's Writer, so that writer
			// is swapped for a local StringWriter while the section runs and restored afterwards,
			// which captures the section output instead of appending it to the child's body. A
			// missing section yields empty output unless required is set.
			StringBuilder sb = new StringBuilder();
			TextWriter writer = this.ChildView.Writer;
			using (StringWriter swriter = new StringWriter(sb))
			{
				var section = this.ChildView?.GetSection(sectionName);
				if (required && section == null)
					throw new NotImplementedException($"Section {sectionName} 未实现");
				this.ChildView.Writer = swriter;
				section?.Invoke().Wait();
				this.ChildView.Writer = writer;
				return new HtmlString(sb.ToString());
			}
		}

		/// <summary>
		/// Returns everything the child view wrote into its buffer; RazorRenderEngine finishes the
		/// child before running its layout.
		/// </summary>
		protected HtmlString RenderBody()
		{
			return new HtmlString(ChildView.Value.ToString());
		}

		internal StringBuilder Value => _sb;

		//子视图
		internal RazorViewBase ChildView { get; set; }

		internal TextWriter Writer { get; set; }

		internal Func<Task> GetSection(string name)
		{
			// Checking IsValueCreated avoids building the dictionary on views that defined no
			// sections.
			if (_cacheSections.IsValueCreated && _cacheSections.Value.TryGetValue(name, out var value))
				return value;
			return null;
		}

		#endregion

		#region Sections 变量

		private Lazy<Dictionary<string, Func<Task>>> _cacheSections = new Lazy<Dictionary<string, Func<Task>>>();

		#endregion

		public void Close()
		{
			_writer.Close();
		}

		#region 仿MVC5 Mono，无实质作用
		[Browsable(false), Obsolete]
		public HttpContextFake Context { get; set; } 

		[Browsable(false), Obsolete]
		protected virtual void DefineSection(string name, Action act)
		{
		}

		[Browsable(false), Obsolete]
		public virtual void Execute()
		{
		}

		#region Attribute

		/// <summary>
		/// Holds the arguments of the current BeginWriteAttribute call; Suppressed starts false for
		/// each new attribute.
		/// </summary>
		struct AttributeInfo
		{
			public AttributeInfo(string name, string prefix, int prefixOffset, string suffix, int suffixOffset, int attributeValuesCount)
			{
				Name = name;
				Prefix = prefix;
				PrefixOffset = prefixOffset;
				Suffix = suffix;
				SuffixOffset = suffixOffset;
				AttributeValuesCount = attributeValuesCount;
				Suppressed = false;
			}

			public int AttributeValuesCount { get; }

			public string Name { get; }

			public string Prefix { get; }

			public int PrefixOffset { get; }

			public string Suffix { get; }

			public int SuffixOffset { get; }

			public bool Suppressed { get; set; }
		}
		private AttributeInfo _attributeInfo;

		/// <summary>
		/// When an attribute has exactly one value, the prefix is held back until
		/// WriteAttributeValue knows whether that value suppresses the whole attribute; with any
		/// other count it is written at once.
		/// </summary>
		public virtual void BeginWriteAttribute(string name, string prefix, int prefixOffset, string suffix, int suffixOffset, int attributeValuesCount)
		{
			AttributeInfo attributeInfo = new AttributeInfo(name, prefix, prefixOffset, suffix, suffixOffset, attributeValuesCount);
			ArgumentNullException.ThrowIfNull(prefix, nameof(prefix));
			ArgumentNullException.ThrowIfNull(suffix, nameof(suffix));
			_attributeInfo = attributeInfo;
			if (attributeValuesCount != 1)
			{
				WritePositionTaggedLiteral(prefix, prefixOffset);
			}
		}

		public void WriteAttributeValue(string prefix, int prefixOffset, object value, int valueOffset, int valueLength, bool isLiteral)
		{
			// For a single-value attribute whose value prefix is empty, null or false drops the
			// attribute entirely and true writes the attribute name as its value: with name
			// "checked", prefix ' checked="' and suffix '"', false writes nothing and true writes
			// ' checked="checked"'.
			if (_attributeInfo.AttributeValuesCount == 1)
			{
				if (IsBoolFalseOrNullValue(prefix, value))
				{
					_attributeInfo.Suppressed = true;
					return;
				}
				WritePositionTaggedLiteral(_attributeInfo.Prefix, _attributeInfo.PrefixOffset);
				if (IsBoolTrueWithEmptyPrefixValue(prefix, value))
				{
					value = _attributeInfo.Name;
				}
			}
			// A null value in a multi-value attribute is skipped, along with its prefix, and the
			// other values stay.
			if (value == null)
			{
				return;
			}
			if (!string.IsNullOrEmpty(prefix))
			{
				WritePositionTaggedLiteral(prefix, prefixOffset);
			}
			BeginContext(valueOffset, valueLength, isLiteral);
			WriteUnprefixedAttributeValue(value, isLiteral);
			EndContext();
		}

		/// <summary>
		/// Writes the suffix unless WriteAttributeValue suppressed the attribute.
		/// </summary>
		public virtual void EndWriteAttribute()
		{
			if (!_attributeInfo.Suppressed)
			{
				WritePositionTaggedLiteral(_attributeInfo.Suffix, _attributeInfo.SuffixOffset);
			}
		}

		/// <summary>
		/// Literal strings are written raw and non-literal values are encoded; a non-string literal
		/// goes through WriteLiteral(object), which also encodes.
		/// </summary>
		private void WriteUnprefixedAttributeValue(object value, bool isLiteral)
		{
			if (!(value is string text))
			{
				if (isLiteral)
				{
					WriteLiteral(value);
				}
				else
				{
					Write(value);
				}
				return;
			}
			if (isLiteral)
			{
				WriteLiteral(text);
			}
			else
			{
				Write(text);
			}
		}

		private void WritePositionTaggedLiteral(string value, int position)
		{
			BeginContext(position, value.Length, isLiteral: true);
			WriteLiteral(value);
			EndContext();
		}

		/// <summary>
		/// BeginContext and EndContext do nothing; they only receive the calls that attribute
		/// writing makes.
		/// </summary>
		public void BeginContext(int position, int length, bool isLiteral)
		{
		}

		public void EndContext()
		{
		}

		/// <summary>
		/// Applies only when the value prefix is empty; a null value then counts as suppressing the
		/// attribute.
		/// </summary>
		private static bool IsBoolFalseOrNullValue(string prefix, object value)
		{
			if (string.IsNullOrEmpty(prefix))
			{
				if (value != null)
				{
					return value is bool flag && !flag;
				}
				return true;
			}
			return false;
		}

		private static bool IsBoolTrueWithEmptyPrefixValue(string prefix, object value)
		{
			if (string.IsNullOrEmpty(prefix))
			{
				return value is bool flag && flag;
			}
			return false;
		}
		#endregion

		#endregion

		#endregion

	}


	/// <summary>
	/// view基类
	/// </summary>
	/// <typeparam name="TModel"></typeparam>
	public abstract class RazorViewBase<TModel> : RazorViewBase
	{
		/// <summary>
		/// Hides the untyped Model with a cast of the same stored object; reading it when the
		/// stored model has another type throws InvalidCastException.
		/// </summary>
		public new TModel Model
		{
			get { return (TModel)this._model; }
			internal set { _model = value; }
		}

		public string model = "";
	}

	public class Model
	{
		public string A1
		{ get; set; }
	}
}
