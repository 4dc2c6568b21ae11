using System;
using Antlr.Runtime;

/// <summary>
/// Syntactic predicates: Speculate runs a fragment in backtracking mode, reports whether it
/// matched and rewinds the input. Each fragment parses the alternative its decision guards.
/// </summary>
public partial class ZmScriptParser
{
	private bool Speculate(Action fragment)
	{
		state.backtracking++;
		int start = input.Mark();
		try
		{
			fragment();
		}
		catch (RecognitionException)
		{
			state.failed = true;
		}
		bool success = !state.failed;
		input.Rewind(start);
		state.backtracking--;
		state.failed = false;
		return success;
	}

	// typeDeclaration: class / enum / interface / delegate
	private void UnaryOperator() { ParseNormalClassDeclaration(); }
	private void BinaryOperator() { ParseEnumDeclaration(); }
	private void InterfaceDeclarationPredicate() { ParseNormalInterfaceDeclaration(); }
	private void CastOperator() { ParseDelegateDeclaration(); }

	// memberDecl: field / function / property / delegate / class / enum
	private void NameReference() { ParseFieldDeclaration(); }
	private void FunctionCall() { ParseFunctionDeclaration(); }
	private void MemberAccess() { ParsePropertyDeclaration(); }
	private void IndexAccess() { ParseDelegateDeclaration(); }
	private void Invocation() { ParseNormalClassDeclaration(); }
	private void ParenthesizedExpression() { ParseEnumDeclaration(); }

	// interface member: field / method
	private void CompoundStatement() { ParseInterfaceField(); }
	private void LiteralValue() { ParseInterfaceMethod(); }

	// arrayLiteral: items / trailing comma
	private void ExpressionList() { ArrayItem(); }
	private void ExpectComma() { Match(input, COMMA, null); }

	// call with type arguments: typeArguments arguments
	private void OptionalTypeArguments()
	{
		ParseCallTypeLists();
		if (state.failed) return;
		ParseArguments();
	}

	// forControl: for-each variable / initialiser with '='
	private void BreakSection() { ParseForControlVar(); }
	private void ContinueSection() { ForControlExpression(); }

	// compilationUnit: annotations before the package declaration
	private void ArraySuffixes()
	{
		while (input.LA(1) == LBRACK || input.LA(1) == AtSign)
		{
			ParseAnnotations();
			if (state.failed) return;
		}
		ParsePackageDeclaration();
	}

	// compilationUnit: a type declaration follows
	private void PostfixOperator() { ParseTypeDeclaration(); }
}
