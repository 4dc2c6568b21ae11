/*
 * Builds the flow model for one generated script method, node by node, and hands it to EmitStep as
 * ZmScript. Every node comes from FlowModelRegister._CreateShape with a kind key and the shared
 * TypeRegistry. Every declared variable gets an expression string from flow.AddType, and later
 * nodes link to that string. The tree starts at a log declaration followed by two disabled
 * branches built the same way: each declares a result and a content variable, reads into the
 * content inside a checked branch with an exception handler, then chains helper calls that log,
 * build a message and send it.
 */
using App.Export;
using ActionModels;
using AndroidWriting;
using Core;
using Core2;
using Nodes;
using PageGeneration;
using QuanoTec.Flow;
using QuanoTec.Sys.Model;
using DallaRen;


namespace CodeGeneration;

internal partial class FlowScriptBuilder4 : ScriptHelper
{
	/// <summary>
	/// Creates the method on classDef and registers its variables in a TypeRegistry built from a
	/// fresh ItemCatalog. It then passes the finished node tree and that catalog to EmitStep, the
	/// only place sysGlobal is used. The method name, return type, parameters and every label and
	/// text come from ResourceKeys, so the shape of the tree is fixed here and only its wording
	/// depends on those keys.
	/// </summary>
	internal void BuildScriptFlow(ClassDef classDef, SysGlobal sysGlobal)
	{
		// forModel is passed to CreateFlow and again to EmitStep, so the same catalog backs both
		// the registry and the emitted step.
		var forModel = new ItemCatalog();
		// flow is the single registry shared by every node below. Each _CreateShape call receives
		// it, and each AddType call returns the expression string that a declaration stores with
		// SetReference and that calls and calculations then link to.
		TypeRegistry flow = CreateFlow(forModel);
		
		// 创建方法
		var methodDef = classDef.CreateMethod(ResourceKeys.MethodName(), ResourceKeys.MethodReturnType(), ResourceKeys.MethodParameters());
		
		// 添加命名空间
		methodDef.Prefix = ResourceKeys.ScriptNamespace();
		
		// helperExpr is the expression for the helper variable. Every helper call and helper-member
		// calculation below links to it through ReferenceName2 or LinkTarget2. Renaming the helper
		// here means those links must still match HelperName.
		string helperExpr = AppendStep(flow, methodDef, ResourceKeys.HelperName(), ResourceKeys.StringTypeName(), ResourceKeys.HelperInitializer());
		
		// Base imports go into flow after the helper is appended and before any node is created.
		// flow.GetBaseSupport() is read later as the link target of the static, concat and
		// second-message calculations.
		flow.AddBaseImports();
		
		// 创建日志变量声明
		var logDecl = (KeyedLookupNode)FlowModelRegister._CreateShape(ResourceKeys.VariableStatementKind(), flow);  //创建一个变量语句节点
		// The key is the variable name and the label is its type name. The same pair is passed to
		// AddType next, so the declaration and its registered expression agree.
		logDecl.SetKey(ResourceKeys.LogVariableName());
		logDecl.SetLabel(ResourceKeys.LogTypeName());
		
		// AddType takes the name, the type and the boundary mark twice, and returns the expression
		// string. log1Expr is later the link target of formatCalc, which builds the first message.
		string log1Expr = flow.AddType(
			ResourceKeys.LogVariableName(),
			ResourceKeys.LogTypeName(),
			ResourceKeys.BoundaryMark(),  // 首尾标记
			ResourceKeys.BoundaryMark()); // 首尾标记
			
		// SetReference ties the declaration to the string from AddType. The result, content and
		// message variables repeat this pattern, each with AddType called before SetReference.
		logDecl.SetReference(log1Expr);
		
		// 创建静态内容的字符演算节点
		var staticCalc = (LinkElement)FlowModelRegister._CreateShape(ResourceKeys.StringCalcKind(), flow);//创建一个字符演算节点
		staticCalc.Label2(ResourceKeys.StaticCalcLabel());
		// Unlike the helper calculations, this one links to the base support from flow rather than
		// to a declared variable. It is also the only calculation given indent 0.
		staticCalc.LinkTarget2(flow.GetBaseSupport());
		staticCalc.Indent2(0);
		staticCalc.Footer2(ResourceKeys.DefaultFooter());
		
		// 添加字符演算节点到变量声明语句
		logDecl.SetExpression(staticCalc);
		
		// 添加if语句
		var ifModel = (TableNode)FlowModelRegister._CreateShape(ResourceKeys.BranchKind(), flow);//创建一个分支节点
		
		// 设置 IF 选项条件为假
		ifModel.Count(0); 
		// Both outer branches, this one and ifModel2, are created with count 0 and
		// IsEnabled(false). The inner result checks, checkIf and checkIf2, use IsEnabled(true).
		ifModel.IsEnabled(false);
		
		// 创建if语句块
		var ifBody = (DictionaryTypeSpec)FlowModelRegister._CreateShape(ResourceKeys.BranchBodyKind(), flow);//创建一个if语句主体节点
		// The body holds the condition in two parts: KeyType gets the helper calculation on the
		// file variable, and ValueType gets a literal block.
		ifBody.Label = ResourceKeys.ConditionLabel();//if语句的条件属性
		
		// 添加字符演算节点
		var stc1 = (LinkElement)FlowModelRegister._CreateShape(ResourceKeys.StringCalcKind(), flow);//创建一个字符演算节点
		stc1.Label2(ResourceKeys.CallCalcLabel());
		// The link to helperExpr makes the condition a call-style calculation on the helper, with
		// fileVar as its only child.
		stc1.LinkTarget2(helperExpr);
		stc1.Indent2(1); // 语法计算
		stc1.Footer2(ResourceKeys.HelperName());
		
		// 添加变量节点
		var fileVar = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		fileVar.SetText(ResourceKeys.FileVariableName());//变量英文名
		stc1.Children().Add(fileVar);
		
		ifBody.KeyType = stc1;
		// 添加语法块
		var ft = (LiteralBlock)FlowModelRegister._CreateShape(ResourceKeys.LiteralBlockKind(), flow);
		ft.SetValue(ResourceKeys.LiteralBlockValue());//语法块类型
		ifBody.ValueType = ft;
		
		// The body becomes the branch's key node. The branch's statements are set much later with
		// ItemNode(resDecl), once the whole result chain is built.
		ifModel.KeyNode(ifBody);  // 使用if语句块
		
		// 创建结果变量声明
		var resDecl = (KeyedLookupNode)FlowModelRegister._CreateShape(ResourceKeys.VariableStatementKind(), flow);  //创建一个变量语句节点
		resDecl.SetKey(ResourceKeys.ResultVariableName());
		resDecl.SetLabel(ResourceKeys.ObjectTypeName());
		
		// resExpr is used twice below: by checkRef inside the check condition, and by c212 as the
		// second part of the error concatenation.
		string resExpr = flow.AddType(
			ResourceKeys.ResultVariableName(),
			ResourceKeys.ObjectTypeName(),
			ResourceKeys.BoundaryMark(),  // 首尾标记
			ResourceKeys.BoundaryMark()); // 首尾标记
			
		resDecl.SetReference(resExpr);
		
		// The result's initial value is a member-style calculation on the helper. Its single child
		// carries the result variable name, the same key the declaration uses.
		var resCalc = (LinkElement)FlowModelRegister._CreateShape(ResourceKeys.StringCalcKind(), flow);//创建一个字符演算节点
		resCalc.Label2(ResourceKeys.MemberCalcLabel());
		resCalc.LinkTarget2(helperExpr);
		resCalc.Indent2(1); // 语法计算
		resCalc.Footer2(ResourceKeys.HelperName());
		
		var resVar = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		resVar.SetText(ResourceKeys.ResultVariableName());//变量英文名
		resCalc.Children().Add(resVar);
		
		resDecl.SetExpression(resCalc);
		
		// 创建内容变量声明
		var contentDecl = (KeyedLookupNode)FlowModelRegister._CreateShape(ResourceKeys.VariableStatementKind(), flow);  //创建一个变量语句节点
		contentDecl.SetKey(ResourceKeys.ContentVariableName());
		contentDecl.SetLabel(ResourceKeys.StringTypeName());
		
		string contentExpr = flow.AddType(
			ResourceKeys.ContentVariableName(),
			ResourceKeys.StringTypeName(),
			ResourceKeys.BoundaryMark(),  // 首尾标记
			ResourceKeys.BoundaryMark()); // 首尾标记
			
		contentDecl.SetReference(contentExpr);
		
		// The content variable starts from a plain string-value node whose value is the string
		// type name key. This differs from the result variable, which starts from a calculation.
		var contentInit = (SingleStringNode2)FlowModelRegister._CreateShape(ResourceKeys.StringValueKind(), flow);
		contentInit.Value = ResourceKeys.StringTypeName();
		contentDecl.SetExpression(contentInit);
		
		// 添加if语句
		var checkIf = (TableNode)FlowModelRegister._CreateShape(ResourceKeys.BranchKind(), flow);//创建一个分支节点
		checkIf.Count(0);
		checkIf.IsEnabled(true);
		
		// The check is a value element whose value and footer are both CheckValue, with one
		// named-value child that points at resExpr. It becomes checkIf's key node.
		var check = (ValueElement)FlowModelRegister._CreateShape(ResourceKeys.ValueElementKind(), flow);
		check.Label2(ResourceKeys.CheckLabel());
		check.Value2(ResourceKeys.CheckValue());
		check.Indent2(1);
		check.Footer2(ResourceKeys.CheckValue());
		
		var checkRef = (NamedValueNode)FlowModelRegister._CreateShape(ResourceKeys.NamedValueKind(), flow);
		checkRef.SetValue(resExpr);
		check.Children().Add(checkRef);
		
		checkIf.KeyNode(check);
		
		// tryBlock is a single-string node whose Child is the read call. checkIf takes it as
		// ItemNode and the exception handler as FooterNode, so the read and its handler hang off
		// the same branch.
		var tryBlock = (SingleStringNode)FlowModelRegister._CreateShape(ResourceKeys.SingleStringKind(), flow);
		tryBlock.SetValue(ResourceKeys.SingleStringValue());
		
		// 添加函数调用
		var zmFile = (ReferenceElement)FlowModelRegister._CreateShape(ResourceKeys.FunctionCallKind(), flow);//创建一个函数调用节点
		zmFile.Label2(ResourceKeys.CallTarget());
		// The read call references contentExpr, so it targets the content variable. Its two
		// arguments are the file variable name and a literal block, in that order.
		zmFile.ReferenceName2(contentExpr);
		zmFile.Indent2(2);
		zmFile.Footer2(ResourceKeys.ContentVariableName());
		
		// 参数1，第一个参数节点
		var p1 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		p1.SetText(ResourceKeys.FileVariableName());//变量英文名
		zmFile.Children().Add(p1);
		
		var p2 = (LiteralBlock)FlowModelRegister._CreateShape(ResourceKeys.LiteralBlockKind(), flow);
		p2.SetValue(ResourceKeys.LiteralBlockValue());//语法块类型
		zmFile.Children().Add(p2);
		
		tryBlock.Child = zmFile;
		checkIf.ItemNode(tryBlock);

		// The handler's value is contentExpr, the same target as the read call, and its child is
		// the concatenation c2 built next.
		var exModel = (ChildWithValueNode)FlowModelRegister._CreateShape(ResourceKeys.ExceptionHandlerKind(), flow);// 创建一个异常处理节点
		exModel.SetValue(contentExpr);
		
		var c2 = (LinkElement)FlowModelRegister._CreateShape(ResourceKeys.StringCalcKind(), flow);// 创建一个字符演算节点
		c2.Label2(ResourceKeys.ConcatLabel());
		c2.LinkTarget2(flow.GetBaseSupport());
		c2.Indent2(1); // 语法计算
		c2.Footer2(ResourceKeys.DefaultFooter());
		
		// 介词节点
		var c21 = (QualifiedNameSpec)FlowModelRegister._CreateShape(ResourceKeys.FeedNodeKind(), flow);//创建一个字符喂养节点
		// The concatenation nests two feed nodes. c21.FirstType is c2c, which pairs the error
		// prefix text (FirstType) with a reference to resExpr (SecondType). c21.SecondType is a
		// data-parameter node with no text set. The text is therefore assembled as prefix, then
		// result, then that last node.
		c21.FirstName = ResourceKeys.FeedName();
		
		// 介词节点
		var c2c = (QualifiedNameSpec)FlowModelRegister._CreateShape(ResourceKeys.FeedNodeKind(), flow);//创建一个字符喂养节点
		c2c.FirstName = ResourceKeys.FeedName();
		
		// 变量节点
		var c211 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		c211.SetText(ResourceKeys.ErrorPrefixText());//变量英文名

		c2c.FirstType = c211;
		
		var c212 = (NamedValueNode)FlowModelRegister._CreateShape(ResourceKeys.NamedValueKind(), flow);
		c212.SetValue(resExpr);
		c2c.SecondType = c212;
		
		c21.FirstType = c2c;
		
		var c213 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		c21.SecondType = c213;
		
		c2.Children().Add(c21);
		
		// c2 is attached with SetChild only after its one child c21 has been added. The handler
		// then becomes checkIf's footer.
		exModel.SetChild(c2);
		
		checkIf.FooterNode(exModel);
		
		// 调用函数记录访问日志
		// 添加函数调用
		var zmFile1 = (ReferenceElement)FlowModelRegister._CreateShape(ResourceKeys.FunctionCallKind(), flow);//创建一个函数调用节点
		zmFile1.Label2(ResourceKeys.CallTarget());
		zmFile1.ReferenceName2(helperExpr);
		zmFile1.Indent2(2);
		zmFile1.Footer2(ResourceKeys.HelperName());
		
		// 参数1，第一个参数节点
		var n1 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		n1.SetText(ResourceKeys.LogLevelText());//变量英文名
		zmFile1.Children().Add(n1);
		
		// This argument refers to the content variable through its expression, whereas the text
		// arguments hold only names.
		var n2 = (NamedValueNode)FlowModelRegister._CreateShape(ResourceKeys.NamedValueKind(), flow);
		n2.SetValue(contentExpr);
		zmFile1.Children().Add(n2);
		
		// 添加函数调用
		var zmFile2 = (ReferenceElement)FlowModelRegister._CreateShape(ResourceKeys.FunctionCallKind(), flow);//创建一个函数调用节点
		zmFile2.Label2(ResourceKeys.CallTarget());
		zmFile2.ReferenceName2(helperExpr);
		zmFile2.Indent2(2);
		zmFile2.Footer2(ResourceKeys.HelperName());
		
		// 变量节点
		var n3 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		n3.SetText(ResourceKeys.ResultMessageText());//变量英文名
		zmFile2.Children().Add(n3);
		
		// zmFile2's second argument is itself a calculation linked to contentExpr, with the file
		// variable name as its child. The content variable is thus both the target of the read and
		// the link of this nested calculation.
		var file = (LinkElement)FlowModelRegister._CreateShape(ResourceKeys.StringCalcKind(), flow);//创建一个字符演算节点
		file.Label2(ResourceKeys.CallCalcLabel());
		file.LinkTarget2(contentExpr);
		file.Indent2(1); // 语法计算
		file.Footer2(ResourceKeys.ContentVariableName());
		
		// 添加变量节点
		var vf = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		vf.SetText(ResourceKeys.FileVariableName());//变量英文名
		file.Children().Add(vf);
		zmFile2.Children().Add(file);
		
    	// 构造消息msg变量
		// 创建日志变量声明
		var msg3 = (KeyedLookupNode)FlowModelRegister._CreateShape(ResourceKeys.VariableStatementKind(), flow);  //创建一个变量语句节点
		msg3.SetKey(ResourceKeys.MessageVariableName());
		msg3.SetLabel(ResourceKeys.StringTypeName());
		
		// msg3Expr is linked twice: by x2 as a member calculation on the message, and by s2 as the
		// value passed to msgSend.
		string msg3Expr = flow.AddType(
			ResourceKeys.MessageVariableName(),
			ResourceKeys.StringTypeName(),
			ResourceKeys.BoundaryMark(),  // 首尾标记
			ResourceKeys.BoundaryMark()); // 首尾标记
			
		msg3.SetReference(msg3Expr);
		
		// formatCalc links to the log variable through log1Expr, the only use of that expression
		// after the declaration. It takes five children in order: a literal block, FormatArgument,
		// two data parameters with no text, and FormatSuffix.
		var formatCalc = (LinkElement)FlowModelRegister._CreateShape(ResourceKeys.StringCalcKind(), flow);//创建一个字符演算节点
		formatCalc.Label2(ResourceKeys.FormatLabel());
		formatCalc.LinkTarget2(log1Expr);
		// Indent 5 appears only here. Elsewhere, calculations and check elements use 0 or 1, and
		// calls use 2.
		formatCalc.Indent2(5); // 语法计算
		formatCalc.Footer2(ResourceKeys.LogVariableName());
		
		var literalBlock = (LiteralBlock)FlowModelRegister._CreateShape(ResourceKeys.LiteralBlockKind(), flow);
		literalBlock.SetValue(ResourceKeys.LiteralBlockValue());//语法块类型
		formatCalc.Children().Add(literalBlock);
		// 变量节点
		var formatArgument = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		formatArgument.SetText(ResourceKeys.FormatArgument());//变量英文名
		formatCalc.Children().Add(formatArgument);
		// 变量节点
		var formatParam2 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		formatCalc.Children().Add(formatParam2);
		// 变量节点
		var formatParam3 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		formatCalc.Children().Add(formatParam3);
		// 变量节点
		var formatSuffix = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		formatSuffix.SetText(ResourceKeys.FormatSuffix());//变量英文名
		formatCalc.Children().Add(formatSuffix);
		
		// 添加字符演算节点到变量声明语句
		msg3.SetExpression(formatCalc);
		
		// 添加函数调用
		var helperCall = (ReferenceElement)FlowModelRegister._CreateShape(ResourceKeys.FunctionCallKind(), flow);//创建一个函数调用节点
		helperCall.Label2(ResourceKeys.CallTarget());
		// helperCall takes two arguments: the message text key, and x2, a member calculation on
		// msg3Expr with the message field as its child.
		helperCall.ReferenceName2(helperExpr);
		helperCall.Indent2(2);
		helperCall.Footer2(ResourceKeys.HelperName());
		
		// 参数1，第一个参数节点
		var x1 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		x1.SetText(ResourceKeys.MessageText());//变量英文名
		helperCall.Children().Add(x1);
		
		var x2 = (LinkElement)FlowModelRegister._CreateShape(ResourceKeys.StringCalcKind(), flow);//创建一个字符演算节点
		x2.Label2(ResourceKeys.MemberCalcLabel());
		x2.LinkTarget2(msg3Expr);
		x2.Indent2(1); // 语法计算
		x2.Footer2(ResourceKeys.MessageVariableName());
		
		// 添加变量节点
		var x21 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		x21.SetText(ResourceKeys.MessageField());//变量英文名
		x2.Children().Add(x21);
		helperCall.Children().Add(x2);
		
		// 添加函数调用
		var msgSend = (ReferenceElement)FlowModelRegister._CreateShape(ResourceKeys.FunctionCallKind(), flow);//创建一个函数调用节点
		msgSend.Label2(ResourceKeys.CallTarget());
		msgSend.ReferenceName2(helperExpr);
		msgSend.Indent2(2);
		msgSend.Footer2(ResourceKeys.HelperName());
		
		var s1 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		s1.SetText(ResourceKeys.SendText());//变量英文名
		msgSend.Children().Add(s1);
		
		var s2 = (NamedValueNode)FlowModelRegister._CreateShape(ResourceKeys.NamedValueKind(), flow);
		s2.SetValue(msg3Expr);
		msgSend.Children().Add(s2);
		
		// msgSend is the last statement of the first branch. Everything from msg3 onward is
		// reached only through zmFile2.Child.
		helperCall.Child = msgSend;
		msg3.Child = helperCall;
		zmFile2.Child = msg3;
		zmFile1.Child = zmFile2;
		checkIf.Child = zmFile1;
		contentDecl.Child = checkIf;
		resDecl.Child = contentDecl;
		// The chain is linked from the innermost call outward: resDecl → contentDecl → checkIf →
		// zmFile1 → zmFile2 → msg3 → helperCall → msgSend. Each node is fully built before it is
		// attached. Linking in a different order would attach nodes whose children are not yet
		// set.
		ifModel.ItemNode(resDecl);
		
		// 添加第二个if语句
		var ifModel2 = (TableNode)FlowModelRegister._CreateShape(ResourceKeys.BranchKind(), flow);//创建一个分支节点
		// The second branch repeats the first using the Second* keys and its own result and
		// content expressions. It shares helperExpr and the base support with the first branch,
		// and is attached after it through ifModel.Child rather than nested inside it.
		ifModel2.Count(0);
		ifModel2.IsEnabled(false);
		
		var ifBody2 = (DictionaryTypeSpec)FlowModelRegister._CreateShape(ResourceKeys.BranchBodyKind(), flow);//创建一个if语句主体节点
		ifBody2.Label = ResourceKeys.ConditionLabel();//if语句的条件属性
		
		var stc2 = (LinkElement)FlowModelRegister._CreateShape(ResourceKeys.StringCalcKind(), flow);//创建一个字符演算节点
		stc2.Label2(ResourceKeys.CallCalcLabel());
		stc2.LinkTarget2(helperExpr);
		stc2.Indent2(1); // 语法计算
		stc2.Footer2(ResourceKeys.HelperName());
		
		var fileVar2 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		// This condition mirrors stc1 but carries SecondFileVariableName as its single child.
		fileVar2.SetText(ResourceKeys.SecondFileVariableName());//变量英文名
		stc2.Children().Add(fileVar2);
		
		ifBody2.KeyType = stc2;
		var ft2 = (LiteralBlock)FlowModelRegister._CreateShape(ResourceKeys.LiteralBlockKind(), flow);
		ft2.SetValue(ResourceKeys.LiteralBlockValue());//语法块类型
		ifBody2.ValueType = ft2;
		
		ifModel2.KeyNode(ifBody2);
		
		var resDecl2 = (KeyedLookupNode)FlowModelRegister._CreateShape(ResourceKeys.VariableStatementKind(), flow);  //创建一个变量语句节点
		resDecl2.SetKey(ResourceKeys.SecondResultVariableName());
		resDecl2.SetLabel(ResourceKeys.ObjectTypeName());
		
		// resExpr2 is referenced by checkRef2 in the condition and by e212 in the error
		// concatenation, just as resExpr is used in the first branch.
		string resExpr2 = flow.AddType(
			ResourceKeys.SecondResultVariableName(),
			ResourceKeys.ObjectTypeName(),
			ResourceKeys.BoundaryMark(),  // 首尾标记
			ResourceKeys.BoundaryMark()); // 首尾标记
			
		resDecl2.SetReference(resExpr2);
		
		var resCalc2 = (LinkElement)FlowModelRegister._CreateShape(ResourceKeys.StringCalcKind(), flow);//创建一个字符演算节点
		resCalc2.Label2(ResourceKeys.MemberCalcLabel());
		resCalc2.LinkTarget2(helperExpr);
		resCalc2.Indent2(1); // 语法计算
		resCalc2.Footer2(ResourceKeys.HelperName());
		
		var resVar2 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		resVar2.SetText(ResourceKeys.SecondResultVariableName());//变量英文名
		resCalc2.Children().Add(resVar2);
		
		resDecl2.SetExpression(resCalc2);
		
		var contentDecl2 = (KeyedLookupNode)FlowModelRegister._CreateShape(ResourceKeys.VariableStatementKind(), flow);  //创建一个变量语句节点
		contentDecl2.SetKey(ResourceKeys.SecondContentVariableName());
		contentDecl2.SetLabel(ResourceKeys.StringTypeName());
		
		string contentExpr2 = flow.AddType(
			ResourceKeys.SecondContentVariableName(),
			ResourceKeys.StringTypeName(),
			ResourceKeys.BoundaryMark(),  // 首尾标记
			ResourceKeys.BoundaryMark()); // 首尾标记
			
		// contentExpr2 is the target of the second read call, the second handler, the second log argument and the status
		// lookups for the message.
		contentDecl2.SetReference(contentExpr2);
		
		var contentInit2 = (SingleStringNode2)FlowModelRegister._CreateShape(ResourceKeys.StringValueKind(), flow);
		contentInit2.Value = ResourceKeys.StringTypeName();
		contentDecl2.SetExpression(contentInit2);
		
		// checkIf2 gets the same three parts as checkIf: key node check2, item node tryBlock2
		// wrapping readCall2, and footer node exModel2.
		var checkIf2 = (TableNode)FlowModelRegister._CreateShape(ResourceKeys.BranchKind(), flow);//创建一个分支节点
		checkIf2.Count(0);
		checkIf2.IsEnabled(true);
		
		var check2 = (ValueElement)FlowModelRegister._CreateShape(ResourceKeys.ValueElementKind(), flow);
		check2.Label2(ResourceKeys.CheckLabel());
		check2.Value2(ResourceKeys.CheckValue());
		check2.Indent2(1);
		check2.Footer2(ResourceKeys.CheckValue());
		
		var checkRef2 = (NamedValueNode)FlowModelRegister._CreateShape(ResourceKeys.NamedValueKind(), flow);
		checkRef2.SetValue(resExpr2);
		check2.Children().Add(checkRef2);
		
		checkIf2.KeyNode(check2);
		
		var tryBlock2 = (SingleStringNode)FlowModelRegister._CreateShape(ResourceKeys.SingleStringKind(), flow);
		tryBlock2.SetValue(ResourceKeys.SingleStringValue());
		
		var readCall2 = (ReferenceElement)FlowModelRegister._CreateShape(ResourceKeys.FunctionCallKind(), flow);//创建一个函数调用节点
		readCall2.Label2(ResourceKeys.CallTarget());
		readCall2.ReferenceName2(contentExpr2);
		readCall2.Indent2(2);
		readCall2.Footer2(ResourceKeys.SecondContentVariableName());
		
		var r1 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		r1.SetText(ResourceKeys.FileVariableName());//变量英文名
		readCall2.Children().Add(r1);
		
		var r2 = (LiteralBlock)FlowModelRegister._CreateShape(ResourceKeys.LiteralBlockKind(), flow);
		r2.SetValue(ResourceKeys.LiteralBlockValue());//语法块类型
		readCall2.Children().Add(r2);
		
		tryBlock2.Child = readCall2;
		checkIf2.ItemNode(tryBlock2);
		
		// As in the first branch, the handler's value is the same contentExpr2 that the read call
		// targets. Its child concatenates SecondErrorPrefixText with the second result.
		var exModel2 = (ChildWithValueNode)FlowModelRegister._CreateShape(ResourceKeys.ExceptionHandlerKind(), flow);// 创建一个异常处理节点
		exModel2.SetValue(contentExpr2);
		
		var e2 = (LinkElement)FlowModelRegister._CreateShape(ResourceKeys.StringCalcKind(), flow);// 创建一个字符演算节点
		e2.Label2(ResourceKeys.ConcatLabel());
		e2.LinkTarget2(flow.GetBaseSupport());
		e2.Indent2(1); // 语法计算
		e2.Footer2(ResourceKeys.DefaultFooter());
		
		var e21 = (QualifiedNameSpec)FlowModelRegister._CreateShape(ResourceKeys.FeedNodeKind(), flow);//创建一个字符喂养节点
		e21.FirstName = ResourceKeys.FeedName();
		
		var e2c = (QualifiedNameSpec)FlowModelRegister._CreateShape(ResourceKeys.FeedNodeKind(), flow);//创建一个字符喂养节点
		e2c.FirstName = ResourceKeys.FeedName();
		
		var e211 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		e211.SetText(ResourceKeys.SecondErrorPrefixText());//变量英文名
		e2c.FirstType = e211;
		
		var e212 = (NamedValueNode)FlowModelRegister._CreateShape(ResourceKeys.NamedValueKind(), flow);
		e212.SetValue(resExpr2);
		e2c.SecondType = e212;
		
		e21.FirstType = e2c;
		
		var e213 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		e21.SecondType = e213;
		
		e2.Children().Add(e21);
		
		exModel2.SetChild(e2);
		
		checkIf2.FooterNode(exModel2);
		
		// logCall2 and resultCall2 mirror zmFile1 and zmFile2, with the Second* text keys and
		// contentExpr2 in place of contentExpr.
		var logCall2 = (ReferenceElement)FlowModelRegister._CreateShape(ResourceKeys.FunctionCallKind(), flow);//创建一个函数调用节点
		logCall2.Label2(ResourceKeys.CallTarget());
		logCall2.ReferenceName2(helperExpr);
		logCall2.Indent2(2);
		logCall2.Footer2(ResourceKeys.HelperName());
		
		var k1 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		k1.SetText(ResourceKeys.SecondLogLevelText());//变量英文名
		logCall2.Children().Add(k1);
		
		var k2 = (NamedValueNode)FlowModelRegister._CreateShape(ResourceKeys.NamedValueKind(), flow);
		k2.SetValue(contentExpr2);
		logCall2.Children().Add(k2);
		
		var resultCall2 = (ReferenceElement)FlowModelRegister._CreateShape(ResourceKeys.FunctionCallKind(), flow);//创建一个函数调用节点
		resultCall2.Label2(ResourceKeys.CallTarget());
		resultCall2.ReferenceName2(helperExpr);
		resultCall2.Indent2(2);
		resultCall2.Footer2(ResourceKeys.HelperName());
		
		var k3 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		k3.SetText(ResourceKeys.SecondResultMessageText());//变量英文名
		resultCall2.Children().Add(k3);
		
		var file2 = (LinkElement)FlowModelRegister._CreateShape(ResourceKeys.StringCalcKind(), flow);//创建一个字符演算节点
		file2.Label2(ResourceKeys.CallCalcLabel());
		file2.LinkTarget2(contentExpr2);
		file2.Indent2(1); // 语法计算
		file2.Footer2(ResourceKeys.SecondContentVariableName());
		
		var vf2 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		vf2.SetText(ResourceKeys.FileVariableName());//变量英文名
		file2.Children().Add(vf2);
		resultCall2.Children().Add(file2);
		
    	// 构造消息msg变量
		var msg = (KeyedLookupNode)FlowModelRegister._CreateShape(ResourceKeys.VariableStatementKind(), flow);  //创建一个变量语句节点
		msg.SetKey(ResourceKeys.SecondMessageVariableName());
		msg.SetLabel(ResourceKeys.StringTypeName());
		
		string msg1Expr = flow.AddType(
			ResourceKeys.SecondMessageVariableName(),
			ResourceKeys.StringTypeName(),
			ResourceKeys.BoundaryMark(),  // 首尾标记
			ResourceKeys.BoundaryMark()); // 首尾标记
			
		msg.SetReference(msg1Expr);
		
		// This message is built differently from the first branch. There is no format calculation
		// on the log variable; instead a concatenation links to the base support. Its nested feeds
		// give SecondMessagePrefix, then a member calculation reading StatusField on contentExpr2,
		// then a data parameter with no text.
		var msg2 = (LinkElement)FlowModelRegister._CreateShape(ResourceKeys.StringCalcKind(), flow);// 创建一个字符演算节点
		msg2.Label2(ResourceKeys.ConcatLabel());
		msg2.LinkTarget2(flow.GetBaseSupport());
		msg2.Indent2(1); // 语法计算
		msg2.Footer2(ResourceKeys.DefaultFooter());
		
		// 介词节点
		var msg2n = (QualifiedNameSpec)FlowModelRegister._CreateShape(ResourceKeys.FeedNodeKind(), flow);//创建一个字符喂养节点
		msg2n.FirstName = ResourceKeys.FeedName();
		
		// 介词节点
		var msg2c = (QualifiedNameSpec)FlowModelRegister._CreateShape(ResourceKeys.FeedNodeKind(), flow);//创建一个字符喂养节点
		msg2c.FirstName = ResourceKeys.FeedName();
		
		// 变量节点
		var msg2s = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		msg2s.SetText(ResourceKeys.SecondMessagePrefix());//变量英文名

		msg2c.FirstType = msg2s;
		
		var msg21 = (LinkElement)FlowModelRegister._CreateShape(ResourceKeys.StringCalcKind(), flow);//创建一个字符演算节点
		msg21.Label2(ResourceKeys.MemberCalcLabel());
		msg21.LinkTarget2(contentExpr2);
		msg21.Indent2(1);
		msg21.Footer2(ResourceKeys.SecondContentVariableName());
		
		// 添加变量节点
		var msg211 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		msg211.SetText(ResourceKeys.StatusField());//变量英文名
		msg21.Children().Add(msg211);
		msg2c.SecondType = msg21;
		
		msg2n.FirstType = msg2c;
		
		var msg2f = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		msg2n.SecondType = msg2f;
		
		msg2.Children().Add(msg2n);
		
		msg.SetExpression(msg2);
		
		// msgCall's first argument is the StatusField key, where helperCall in the first branch
		// passes MessageText. Its second argument is a call-style calculation on msg1Expr, where
		// x2 is member-style.
		var msgCall = (ReferenceElement)FlowModelRegister._CreateShape(ResourceKeys.FunctionCallKind(), flow);//创建一个函数调用节点
		msgCall.Label2(ResourceKeys.CallTarget());
		msgCall.ReferenceName2(helperExpr);
		msgCall.Indent2(2);
		msgCall.Footer2(ResourceKeys.HelperName());
		
		var y1 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		y1.SetText(ResourceKeys.StatusField());//变量英文名
		msgCall.Children().Add(y1);
		
		var y2 = (LinkElement)FlowModelRegister._CreateShape(ResourceKeys.StringCalcKind(), flow);//创建一个字符演算节点
		y2.Label2(ResourceKeys.CallCalcLabel());
		y2.LinkTarget2(msg1Expr);
		y2.Indent2(1); // 语法计算
		y2.Footer2(ResourceKeys.SecondMessageVariableName());
		
		var y21 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		y21.SetText(ResourceKeys.MessageField());//变量英文名
		y2.Children().Add(y21);
		msgCall.Children().Add(y2);
		
		// sendCall ends the second chain and passes msg1Expr as its value, just as msgSend passes
		// msg3Expr.
		var sendCall = (ReferenceElement)FlowModelRegister._CreateShape(ResourceKeys.FunctionCallKind(), flow);//创建一个函数调用节点
		sendCall.Label2(ResourceKeys.CallTarget());
		sendCall.ReferenceName2(helperExpr);
		sendCall.Indent2(2);
		sendCall.Footer2(ResourceKeys.HelperName());
		
		var z1 = (TextValueNode2)FlowModelRegister._CreateShape(ResourceKeys.DataParamKind(), flow);//创建一个数据参数节点
		z1.SetText(ResourceKeys.SecondSendText());//变量英文名
		sendCall.Children().Add(z1);
		
		var z2 = (NamedValueNode)FlowModelRegister._CreateShape(ResourceKeys.NamedValueKind(), flow);
		z2.SetValue(msg1Expr);
		sendCall.Children().Add(z2);
		
		// The second chain is joined the same way as the first: sendCall under msgCall, then msg,
		// resultCall2, logCall2, checkIf2, contentDecl2 and resDecl2. resDecl2 then becomes
		// ifModel2's item node.
		msgCall.Child = sendCall;
		msg.Child = msgCall;
		resultCall2.Child = msg;
		logCall2.Child = resultCall2;
		checkIf2.Child = logCall2;
		contentDecl2.Child = checkIf2;
		resDecl2.Child = contentDecl2;
		ifModel2.ItemNode(resDecl2);
		
		// ifModel2 is attached as the Child of ifModel, so the two branches follow one another as
		// siblings rather than one sitting inside the other's body.
		ifModel.Child = ifModel2;
		// logDecl becomes the root, followed by ifModel and then ifModel2. EmitStep receives this
		// root together with methodDef, forModel, flow, sysGlobal and the ZmScript language type.
		logDecl.Child = ifModel;

		// 保存代码
		EmitStep(methodDef, forModel, logDecl, flow, sysGlobal, LanguageType.ZmScript);
	}
}
