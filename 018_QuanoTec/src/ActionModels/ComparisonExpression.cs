/*
 * Defines expression nodes that share one lifecycle. Scalar attributes are read and written in
 * OnLoadExtension/OnSaveExtension, and child nodes in OnLoadTail/OnSaveTail. BuildProperties fills
 * a CodeBlock description, BuildLayout registers slots with a ScriptGenerator, and GenerateBody
 * emits output text. Most overrides call their base first, so base data is handled before the
 * node's own. GenerateBody renders children through RenderNodeWith and then writes one
 * concatenated string; several nodes emit a different shape when the writer's language is
 * JavaScript and otherwise pass names through QualifyName. Every key and literal fragment comes
 * from ResourceKeys, so each load must use the same key as its matching save.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;
using DallaRen;
using Nodes;
using CodeGen.Pages;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using Core2;

namespace ActionModels
{
	/// <summary>
	/// Comparison node made of an operator string and two child nodes; the output puts the
	/// looked-up operator text ahead of both operands.
	/// </summary>
	internal class ComparisonExpression : LineEndWriter
	{
		/// <summary>
		/// Operand stored under the bdas key; in the output it comes after the operator and the
		/// first separator.
		/// </summary>
		private NodeBase left;
		private NodeBase right;
		/// <summary>
		/// Raw operator value; GenerateBody maps it through LookupText with the catalog, so this is
		/// a lookup input rather than final output text.
		/// </summary>
		private string operatorText;

		public NodeBase GetLeft() => left;
		public void SetLeft(NodeBase node) => left = node;
		public NodeBase GetRight() => right;
		public void SetRight(NodeBase node) => right = node;
		public string GetOperator() => operatorText;
		public void SetOperator(string value) => operatorText = value;

		/// <summary>
		/// The operator sits in a nested record under aifd, read with the ajwg key; this mirrors
		/// the record OnSaveExtension builds, so both key pairs must stay in step.
		/// </summary>
		internal override void OnLoadExtension(IGetData data)
		{
			base.OnLoadExtension(data);
			IGetData nested = data.GetIGetDataValue(ResourceKeys.aifd());
			SetOperator(nested.GetStringValue(ResourceKeys.ajwg()));
		}

		internal override void OnSaveExtension(ISetData data)
		{
			base.OnSaveExtension(data);
			// The operator is wrapped in its own nested record rather than set directly on data,
			// matching the two-step read in OnLoadExtension.
			ISetData nested = data.CreateISetData();
			nested.SetValue(ResourceKeys.ajwg(), GetOperator());
			data.SetISetDataValue(ResourceKeys.aifd(), nested);
		}

		/// <summary>
		/// Right is read before left, the same order OnSaveTail writes them; right lives under avjq
		/// and left under bdas.
		/// </summary>
		internal override void OnLoadTail(IGetData data)
		{
			base.OnLoadTail(data);
			SetRight(ReadNode(data, ResourceKeys.avjq()));
			SetLeft(ReadNode(data, ResourceKeys.bdas()));
		}

		internal override void OnSaveTail(ISetData data)
		{
			base.OnSaveTail(data);
			WriteNode(data, ResourceKeys.avjq(), GetRight());
			WriteNode(data, ResourceKeys.bdas(), GetLeft());
		}

		/// <summary>
		/// Describes the node as a declaration with both setter and getter and no init value. It
		/// adds two method declarations keyed by the same avjq and bdas keys used for the right and
		/// left children; the first one's RawField points at the aifd nested record holding the
		/// operator.
		/// </summary>
		internal override void BuildProperties(CodeBlock block)
		{
			base.BuildProperties(block);
			block.Name(ResourceKeys.ahpr());
			block.Category(ResourceKeys.ahpr());
			block.Text(ResourceKeys.aktz());
			block.Fallback(ResourceKeys.bugt());
			block.HasSetter(true);
			block.Setter(ResourceKeys.ahpr());
			block.HasGetter(true);
			block.Getter(ResourceKeys.ahpr());
			block.HasInit(false);
			block.AddDeclaration(new MethodDeclaration(ResourceKeys.avjq(), false, ResourceKeys.ahpr(), new FieldEntry[]
			{
				new ScalarField(ResourceKeys.bugy(), ResourceKeys.ahpr()),
				new RawField(ResourceKeys.ajep(), ResourceKeys.aifd())
			}));
			block.AddDeclaration(new MethodDeclaration(ResourceKeys.bdas(), true, ResourceKeys.aipx(), new FieldEntry[]
			{
				new ScalarField(ResourceKeys.bugv(), ResourceKeys.ahpr())
			}));
		}

		/// <summary>
		/// Produces op + ajzs + left + btrq + right + aiyq. Example: with operator text A, left L
		/// and right R, the written string is A, ajzs, L, btrq, R, aiyq concatenated in that order.
		/// The right operand is rendered before the left and with a different context key (aizx
		/// rather than ahpr), even though it appears last in the output.
		/// </summary>
		internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
		{
			base.GenerateBody(writer, catalog, options);
			string op = LookupText(GetOperator(), catalog, options);
			string rightText = RenderNodeWith(GetRight(), ResourceKeys.aizx(), writer, catalog, options);
			string leftText = RenderNodeWith(GetLeft(), ResourceKeys.ahpr(), writer, catalog, options);
			writer.WriteString(op +
						ResourceKeys.ajzs() +
						leftText +
						ResourceKeys.btrq() +
						rightText +
						ResourceKeys.aiyq());
		}

		internal override string Kind => ResourceKeys.bugz();

		/// <summary>
		/// Registers the two child slots and the nested operator record, all against the same buha
		/// target.
		/// </summary>
		internal override void BuildLayout(ScriptGenerator generator)
		{
			base.BuildLayout(generator);
			generator.AddHeaderCopy(ResourceKeys.avjq(), ResourceKeys.buha());
			generator.AddMethod(ResourceKeys.aifd(), ResourceKeys.buha());
			generator.AddHeaderCopy(ResourceKeys.bdas(), ResourceKeys.buha());
		}
	}

	/// <summary>
	/// Member access node: a text value plus one child node, emitted as the looked-up text followed
	/// by the rendered child and a closing fragment.
	/// </summary>
	internal class MemberAccess : NodeBase
	{
		private NodeBase child;
		private string text;

		public NodeBase GetChild() => child;
		public void SetChild(NodeBase node) => child = node;
		public string GetText() => text;
		public void SetText(string value) => text = value;

		/// <summary>
		/// Uses the same nested-record layout under aifd/ajwg as ComparisonExpression, here holding
		/// the member text.
		/// </summary>
		internal override void OnLoadExtension(IGetData data)
		{
			base.OnLoadExtension(data);
			IGetData nested = data.GetIGetDataValue(ResourceKeys.aifd());
			SetText(nested.GetStringValue(ResourceKeys.ajwg()));
		}

		internal override void OnSaveExtension(ISetData data)
		{
			base.OnSaveExtension(data);
			ISetData nested = data.CreateISetData();
			nested.SetValue(ResourceKeys.ajwg(), GetText());
			data.SetISetDataValue(ResourceKeys.aifd(), nested);
		}

		internal override void OnLoadTail(IGetData data)
		{
			base.OnLoadTail(data);
			SetChild(ReadNode(data, ResourceKeys.bdas()));
		}

		internal override void OnSaveTail(ISetData data)
		{
			base.OnSaveTail(data);
			WriteNode(data, ResourceKeys.bdas(), GetChild());
		}

		/// <summary>
		/// Unlike the comparison node, this uses a ClassDeclaration, turns setter and getter off
		/// and enables an init value instead.
		/// </summary>
		internal override void BuildProperties(CodeBlock block)
		{
			base.BuildProperties(block);
			block.Name(ResourceKeys.ahpr());
			block.Category(ResourceKeys.ahpr());
			block.Text(ResourceKeys.aktz());
			block.Fallback(ResourceKeys.bugt());
			block.HasSetter(false);
			block.HasGetter(false);
			block.HasInit(true);
			block.Init(ResourceKeys.ahpr());
			block.AddDeclaration(new ClassDeclaration(ResourceKeys.ahpr(), false, ResourceKeys.ahpr(), new FieldEntry[]
			{
				new ScalarField(ResourceKeys.bugy(), ResourceKeys.ahpr()),
				new RawField(ResourceKeys.ajep(), ResourceKeys.aifd())
			}));
			block.AddDeclaration(new MethodDeclaration(ResourceKeys.bdas(), true, ResourceKeys.aipx(), new FieldEntry[]
			{
				new ScalarField(ResourceKeys.bugv(), ResourceKeys.ahpr())
			}));
		}

		/// <summary>
		/// Output is LookupText(text) + ajzs + child + apxo, with the child rendered under the ahpr
		/// context key.
		/// </summary>
		internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
		{
			base.GenerateBody(writer, catalog, options);
			string memberText = LookupText(GetText(), catalog, options);
			string childText = RenderNodeWith(GetChild(), ResourceKeys.ahpr(), writer, catalog, options);
			writer.WriteString(memberText +
						ResourceKeys.ajzs() +
						childText +
						ResourceKeys.apxo());
		}

		internal override string Kind => ResourceKeys.buhb();

		/// <summary>
		/// Registers the nested record and the child slot, both against buhc.
		/// </summary>
		internal override void BuildLayout(ScriptGenerator generator)
		{
			base.BuildLayout(generator);
			generator.AddMethod(ResourceKeys.aifd(), ResourceKeys.buhc());
			generator.AddHeaderCopy(ResourceKeys.bdas(), ResourceKeys.buhc());
		}
	}

	/// <summary>
	/// Leaf node holding one text value under azpn and writing it verbatim.
	/// </summary>
	internal class PlainText : NodeBase
	{
		private string text;

		public string GetText() => text;
		public void SetText(string value) => text = value;

		internal override void OnLoadExtension(IGetData data)
		{
			base.OnLoadExtension(data);
			SetText(ReadString(data, ResourceKeys.azpn()));
		}

		internal override void OnSaveExtension(ISetData data)
		{
			base.OnSaveExtension(data);
			WriteString(data, ResourceKeys.azpn(), GetText());
		}

		/// <summary>
		/// Has no child nodes, so both tail hooks only defer to the base.
		/// </summary>
		internal override void OnLoadTail(IGetData data)
		{
			base.OnLoadTail(data);
		}

		internal override void OnSaveTail(ISetData data)
		{
			base.OnSaveTail(data);
		}

		/// <summary>
		/// The stored text is declared through a NumberField on azpn, unlike the QuotedField used
		/// by the other leaf nodes in this file.
		/// </summary>
		internal override void BuildProperties(CodeBlock block)
		{
			base.BuildProperties(block);
			block.Name(ResourceKeys.ahpr());
			block.Category(ResourceKeys.ahpr());
			block.Text(ResourceKeys.bdcz());
			block.Fallback(ResourceKeys.bugt());
			block.HasSetter(false);
			block.HasGetter(false);
			block.HasInit(true);
			block.Init(ResourceKeys.ahpr());
			block.AddDeclaration(new ClassDeclaration(ResourceKeys.ahpr(), false, ResourceKeys.ahpr(), new FieldEntry[]
			{
				new ScalarField(ResourceKeys.buhd(), ResourceKeys.ahpr()),
				new NumberField(ResourceKeys.ahpr(), ResourceKeys.azpn())
			}));
		}

		/// <summary>
		/// Writes the stored text unchanged, with no lookup or quoting. Only a null text falls back
		/// to ahpr; an empty string is written as is.
		/// </summary>
		internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
		{
			base.GenerateBody(writer, catalog, options);
			writer.WriteString(GetText() ?? ResourceKeys.ahpr());
		}

		internal override string Kind => ResourceKeys.buhe();

		internal override void BuildLayout(ScriptGenerator generator)
		{
			base.BuildLayout(generator);
			generator.AddPropertyEntry(ResourceKeys.azpn(), ResourceKeys.buhf());
		}
	}

	/// <summary>
	/// Leaf node holding a text value under bdas, whose output shape depends on the writer
	/// language.
	/// </summary>
	internal class QuotedText : NodeBase
	{
		private string text;

		public string GetText() => text;
		public void SetText(string value) => text = value;

		internal override void OnLoadExtension(IGetData data)
		{
			base.OnLoadExtension(data);
			SetText(ReadString(data, ResourceKeys.bdas()));
		}

		internal override void OnSaveExtension(ISetData data)
		{
			base.OnSaveExtension(data);
			WriteString(data, ResourceKeys.bdas(), GetText());
		}

		internal override void OnLoadTail(IGetData data)
		{
			base.OnLoadTail(data);
		}

		internal override void OnSaveTail(ISetData data)
		{
			base.OnSaveTail(data);
		}

		internal override void BuildProperties(CodeBlock block)
		{
			base.BuildProperties(block);
			block.Name(ResourceKeys.ahpr());
			block.Category(ResourceKeys.ahpr());
			block.Text(ResourceKeys.aktz());
			block.Fallback(ResourceKeys.bugt());
			block.HasSetter(false);
			block.HasGetter(false);
			block.HasInit(true);
			block.Init(ResourceKeys.ahpr());
			block.AddDeclaration(new ClassDeclaration(ResourceKeys.ahpr(), false, ResourceKeys.ahpr(), new FieldEntry[]
			{
				new ScalarField(ResourceKeys.buhg(), ResourceKeys.ahpr()),
				new QuotedField(ResourceKeys.ahpr(), ResourceKeys.bdas(), ResourceKeys.alpz())
			}));
		}

		/// <summary>
		/// For JavaScript the text is placed as-is between the buhh and apqo fragments; for any
		/// other language it goes through writer.QualifyName and no fragments are added.
		/// </summary>
		internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
		{
			base.GenerateBody(writer, catalog, options);
			if (writer.Language == LanguageType.JavaScript)
			{
				writer.WriteString(ResourceKeys.buhh() + GetText() + ResourceKeys.apqo());
				return;
			}

			writer.WriteString(writer.QualifyName(GetText()));
		}

		internal override string Kind => ResourceKeys.buhi();

		/// <summary>
		/// Registers the bdas property against buhj.
		/// </summary>
		internal override void BuildLayout(ScriptGenerator generator)
		{
			base.BuildLayout(generator);
			generator.AddPropertyEntry(ResourceKeys.bdas(), ResourceKeys.buhj());
		}
	}

	/// <summary>
	/// Node pairing a name (under bdas) with one child value (under avjq), emitted as the name
	/// followed by the rendered child with language-dependent fragments.
	/// </summary>
	internal class IndexAccess : LineEndWriter
	{
		private string name;
		private NodeBase child;

		public string GetName() => name;
		public void SetName(string value) => name = value;
		public NodeBase GetChild() => child;
		public void SetChild(NodeBase node) => child = node;

		internal override void OnLoadExtension(IGetData data)
		{
			base.OnLoadExtension(data);
			SetName(ReadString(data, ResourceKeys.bdas()));
		}

		internal override void OnSaveExtension(ISetData data)
		{
			base.OnSaveExtension(data);
			WriteString(data, ResourceKeys.bdas(), GetName());
		}

		internal override void OnLoadTail(IGetData data)
		{
			base.OnLoadTail(data);
			SetChild(ReadNode(data, ResourceKeys.avjq()));
		}

		internal override void OnSaveTail(ISetData data)
		{
			base.OnSaveTail(data);
			WriteNode(data, ResourceKeys.avjq(), GetChild());
		}

		/// <summary>
		/// The ScalarField label buhk is the same key that Kind returns.
		/// </summary>
		internal override void BuildProperties(CodeBlock block)
		{
			base.BuildProperties(block);
			block.Name(ResourceKeys.ahpr());
			block.Category(ResourceKeys.ahpr());
			block.Text(ResourceKeys.aktz());
			block.Fallback(ResourceKeys.bugt());
			block.HasSetter(true);
			block.Setter(ResourceKeys.ahpr());
			block.HasGetter(true);
			block.Getter(ResourceKeys.ahpr());
			block.HasInit(false);
			block.AddDeclaration(new MethodDeclaration(ResourceKeys.avjq(), false, ResourceKeys.ahpr(), new FieldEntry[]
			{
				new ScalarField(ResourceKeys.buhk(), ResourceKeys.ahpr()),
				new QuotedField(ResourceKeys.ahpr(), ResourceKeys.bdas(), ResourceKeys.alpz())
			}));
		}

		/// <summary>
		/// The child is rendered first with context aizx, and the name goes through EnsureText
		/// before either branch uses it. JavaScript form is auhz + key + aiyi + value + auia. Other
		/// languages get QualifyName(key) + ahyg + value + aiyq, so only the non-JavaScript form
		/// qualifies the name.
		/// </summary>
		internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
		{
			base.GenerateBody(writer, catalog, options);
			string value = RenderNodeWith(GetChild(), ResourceKeys.aizx(), writer, catalog, options);
			string key = EnsureText(GetName());
			if (writer.Language == LanguageType.JavaScript)
			{
				writer.WriteString(ResourceKeys.auhz() + key + ResourceKeys.aiyi() + value + ResourceKeys.auia());
				return;
			}

			writer.WriteString(writer.QualifyName(key) + ResourceKeys.ahyg() + value + ResourceKeys.aiyq());
		}

		internal override string Kind => ResourceKeys.buhk();

		/// <summary>
		/// The child slot and the name property both register against buhl.
		/// </summary>
		internal override void BuildLayout(ScriptGenerator generator)
		{
			base.BuildLayout(generator);
			generator.AddHeaderCopy(ResourceKeys.avjq(), ResourceKeys.buhl());
			generator.AddPropertyEntry(ResourceKeys.bdas(), ResourceKeys.buhl());
		}
	}

	/// <summary>
	/// Leaf node for a single name under bdas; its declaration label and layout target are resolved
	/// through the Fallback override below.
	/// </summary>
	internal class Identifier2 : NodeBase
	{
		private string name;

		public string GetName() => name;
		public void SetName(string value) => name = value;

		internal override void OnLoadExtension(IGetData data)
		{
			base.OnLoadExtension(data);
			SetName(ReadString(data, ResourceKeys.bdas()));
		}

		internal override void OnSaveExtension(ISetData data)
		{
			base.OnSaveExtension(data);
			WriteString(data, ResourceKeys.bdas(), GetName());
		}

		internal override void OnLoadTail(IGetData data)
		{
			base.OnLoadTail(data);
		}

		internal override void OnSaveTail(ISetData data)
		{
			base.OnSaveTail(data);
		}

		internal override void BuildProperties(CodeBlock block)
		{
			base.BuildProperties(block);
			// The label goes through this class's Fallback, so when block.Mode() is a primary key
			// the ScalarField gets buhn instead of the base result.
			string label = Fallback(block.Mode());
			block.Name(ResourceKeys.ahpr());
			block.Category(ResourceKeys.ahpr());
			// Function blocks get bddl as text and all others get aktz; IndexedValue makes the
			// same choice.
			block.Text(block.IsFunction() ? ResourceKeys.bddl() : ResourceKeys.aktz());
			block.Fallback(ResourceKeys.bugt());
			block.HasSetter(false);
			block.HasGetter(false);
			block.HasInit(true);
			block.Init(ResourceKeys.ahpr());
			block.AddDeclaration(new ClassDeclaration(ResourceKeys.ahpr(), false, ResourceKeys.ahpr(), new FieldEntry[]
			{
				new ScalarField(label, ResourceKeys.ahpr()),
				new QuotedField(ResourceKeys.ahpr(), ResourceKeys.bdas(), ResourceKeys.buhm())
			}));
		}

		/// <summary>
		/// JavaScript output wraps the raw name between asqf and apqo; other languages write only
		/// the qualified name.
		/// </summary>
		internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
		{
			base.GenerateBody(writer, catalog, options);
			if (writer.Language == LanguageType.JavaScript)
			{
				writer.WriteString(ResourceKeys.asqf() + GetName() + ResourceKeys.apqo());
				return;
			}

			writer.WriteString(writer.QualifyName(GetName()));
		}

		/// <summary>
		/// Substitutes buhn for any key IsPrimaryKey accepts and leaves every other key to the
		/// base; both BuildProperties and BuildLayout route through it.
		/// </summary>
		internal override string Fallback(string key)
		{
			if (IsPrimaryKey(key))
				return ResourceKeys.buhn();
			return base.Fallback(key);
		}

		internal override string Kind => ResourceKeys.buho();

		internal override void BuildLayout(ScriptGenerator generator)
		{
			// The target is resolved before base.BuildLayout runs and is then used as the alias
			// target for the bdas property.
			string target = Fallback(generator.Target());
			base.BuildLayout(generator);
			generator.AddPropertyAlias(ResourceKeys.bdas(), target);
		}
	}

	/// <summary>
	/// Same storage and output shape as IndexAccess, but its declaration label and layout target
	/// vary with the block kind and with Fallback.
	/// </summary>
	internal class IndexedValue : LineEndWriter
	{
		private string name;
		private NodeBase child;

		public string GetName() => name;
		public void SetName(string value) => name = value;
		public NodeBase GetChild() => child;
		public void SetChild(NodeBase node) => child = node;

		internal override void OnLoadExtension(IGetData data)
		{
			base.OnLoadExtension(data);
			SetName(ReadString(data, ResourceKeys.bdas()));
		}

		internal override void OnSaveExtension(ISetData data)
		{
			base.OnSaveExtension(data);
			WriteString(data, ResourceKeys.bdas(), GetName());
		}

		internal override void OnLoadTail(IGetData data)
		{
			base.OnLoadTail(data);
			SetChild(ReadNode(data, ResourceKeys.avjq()));
		}

		internal override void OnSaveTail(ISetData data)
		{
			base.OnSaveTail(data);
			WriteNode(data, ResourceKeys.avjq(), GetChild());
		}

		internal override void BuildProperties(CodeBlock block)
		{
			base.BuildProperties(block);
			// The prefix is buhq for function blocks and buhp otherwise; aiyi is appended to it to
			// form the ScalarField label.
			string prefix = block.IsFunction() ? ResourceKeys.buhq() : ResourceKeys.buhp();
			block.Name(ResourceKeys.ahpr());
			block.Category(ResourceKeys.ahpr());
			block.Text(block.IsFunction() ? ResourceKeys.bddl() : ResourceKeys.aktz());
			block.Fallback(ResourceKeys.bugt());
			block.HasSetter(true);
			block.Setter(ResourceKeys.ahpr());
			block.HasGetter(true);
			block.Getter(ResourceKeys.ahpr());
			block.HasInit(false);
			block.AddDeclaration(new MethodDeclaration(ResourceKeys.avjq(), false, ResourceKeys.ahpr(), new FieldEntry[]
			{
				new ScalarField(prefix + ResourceKeys.aiyi(), ResourceKeys.ahpr()),
				new QuotedField(ResourceKeys.ahpr(), ResourceKeys.bdas(), ResourceKeys.buhm())
			}));
		}

		/// <summary>
		/// Output rules match IndexAccess.GenerateBody: the child is rendered with aizx and the
		/// name goes through EnsureText. JavaScript gets auhz + key + aiyi + value + auia; other
		/// languages get QualifyName(key) + ahyg + value + aiyq.
		/// </summary>
		internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
		{
			base.GenerateBody(writer, catalog, options);
			string value = RenderNodeWith(GetChild(), ResourceKeys.aizx(), writer, catalog, options);
			string key = EnsureText(GetName());
			if (writer.Language == LanguageType.JavaScript)
			{
				writer.WriteString(ResourceKeys.auhz() + key + ResourceKeys.aiyi() + value + ResourceKeys.auia());
				return;
			}

			writer.WriteString(writer.QualifyName(key) + ResourceKeys.ahyg() + value + ResourceKeys.aiyq());
		}

		/// <summary>
		/// Returns buhr for primary keys and the base result for every other key.
		/// </summary>
		internal override string Fallback(string key)
		{
			if (IsPrimaryKey(key))
				return ResourceKeys.buhr();
			return base.Fallback(key);
		}

		internal override string Kind => ResourceKeys.buhs();

		internal override void BuildLayout(ScriptGenerator generator)
		{
			// One resolved target is shared by both the child-slot and the name-property
			// registrations.
			string target = Fallback(generator.Target());
			base.BuildLayout(generator);
			generator.AddHeaderCopy(ResourceKeys.avjq(), target);
			generator.AddPropertyEntry(ResourceKeys.bdas(), target);
		}
	}

	/// <summary>
	/// Node wrapping one child under avjq, with no scalar attributes of its own.
	/// </summary>
	internal class IncrementExpression : LineEndWriter
	{
		private NodeBase child;

		public NodeBase GetChild() => child;
		public void SetChild(NodeBase node) => child = node;

		/// <summary>
		/// Stores no attributes, so both extension hooks only defer to the base.
		/// </summary>
		internal override void OnLoadExtension(IGetData data)
		{
			base.OnLoadExtension(data);
		}

		internal override void OnSaveExtension(ISetData data)
		{
			base.OnSaveExtension(data);
		}

		internal override void OnLoadTail(IGetData data)
		{
			base.OnLoadTail(data);
			SetChild(ReadNode(data, ResourceKeys.avjq()));
		}

		internal override void OnSaveTail(ISetData data)
		{
			base.OnSaveTail(data);
			WriteNode(data, ResourceKeys.avjq(), GetChild());
		}

		internal override void BuildProperties(CodeBlock block)
		{
			base.BuildProperties(block);
			block.Name(ResourceKeys.ahpr());
			block.Category(ResourceKeys.ahpr());
			block.Text(ResourceKeys.bddl());
			block.Fallback(ResourceKeys.bugt());
			block.HasSetter(true);
			block.Setter(ResourceKeys.ahpr());
			block.HasGetter(true);
			block.Getter(ResourceKeys.ahpr());
			block.HasInit(false);
			block.AddDeclaration(new MethodDeclaration(ResourceKeys.avjq(), false, ResourceKeys.ahpr(), new FieldEntry[]
			{
				new ScalarField(ResourceKeys.buht(), ResourceKeys.ahpr())
			}));
		}

		/// <summary>
		/// The child is rendered before the language check, so RenderNodeWith runs for every
		/// language. Text is written only for JavaScript, as buhu + value + aums; other languages
		/// get no output from this node.
		/// </summary>
		internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
		{
			base.GenerateBody(writer, catalog, options);
			string value = RenderNodeWith(GetChild(), ResourceKeys.aizx(), writer, catalog, options);
			if (writer.Language == LanguageType.JavaScript)
			{
				writer.WriteString(ResourceKeys.buhu() + value + ResourceKeys.aums());
			}
		}

		/// <summary>
		/// Kind shares the buht key with the ScalarField label in BuildProperties.
		/// </summary>
		internal override string Kind => ResourceKeys.buht();

		internal override void BuildLayout(ScriptGenerator generator)
		{
			base.BuildLayout(generator);
			generator.AddHeaderCopy(ResourceKeys.avjq(), ResourceKeys.buhv());
		}
	}

	/// <summary>
	/// Node with no stored data and no children; every hook defers to the base, and its output is
	/// fixed.
	/// </summary>
	internal class EmptyExpression : NodeBase
	{
		internal override void OnLoadExtension(IGetData data)
		{
			base.OnLoadExtension(data);
		}

		internal override void OnSaveExtension(ISetData data)
		{
			base.OnSaveExtension(data);
		}

		internal override void OnLoadTail(IGetData data)
		{
			base.OnLoadTail(data);
		}

		internal override void OnSaveTail(ISetData data)
		{
			base.OnSaveTail(data);
		}

		/// <summary>
		/// Declares text bdcv and a single ScalarField buhw; there is no data field to declare.
		/// </summary>
		internal override void BuildProperties(CodeBlock block)
		{
			base.BuildProperties(block);
			block.Name(ResourceKeys.ahpr());
			block.Category(ResourceKeys.ahpr());
			block.Text(ResourceKeys.bdcv());
			block.Fallback(ResourceKeys.bugt());
			block.HasSetter(false);
			block.HasGetter(false);
			block.HasInit(true);
			block.Init(ResourceKeys.ahpr());
			block.AddDeclaration(new ClassDeclaration(ResourceKeys.ahpr(), false, ResourceKeys.ahpr(), new FieldEntry[]
			{
				new ScalarField(ResourceKeys.buhw(), ResourceKeys.ahpr())
			}));
		}

		/// <summary>
		/// JavaScript writes the fixed boer fragment. Other languages first register the namespace
		/// built from auzn on the writer, and only then write the qualified access to bmzy under
		/// that namespace.
		/// </summary>
		internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
		{
			base.GenerateBody(writer, catalog, options);
			if (writer.Language == LanguageType.JavaScript)
			{
				writer.WriteString(ResourceKeys.boer());
				return;
			}

			writer.RegisterNameSpace(options.CreateTertiaryNameSpace(ResourceKeys.auzn()));
			writer.WriteQualifiedAccess(ResourceKeys.bmzy(), null, ResourceKeys.auzn(), false);
		}

		internal override string Kind => ResourceKeys.buhx();

		/// <summary>
		/// Registers nothing beyond what the base adds.
		/// </summary>
		internal override void BuildLayout(ScriptGenerator generator)
		{
			base.BuildLayout(generator);
		}
	}
}
