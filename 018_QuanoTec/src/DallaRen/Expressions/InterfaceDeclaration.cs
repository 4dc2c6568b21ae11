/*
 * Holds the parsed form of an interface declaration: its modifiers, name, base type, generic
 * parameters and its field and method lists. Members are appended through AddField and AddMethod,
 * and each add also stores the new member in Body, so Body always points at whichever member was
 * added last. Fields, Methods and Functions hand out the live lists built in the constructor, not
 * copies, and Methods and Functions return the very same list.
 */
using System.Collections.Generic;
using Storage;

namespace DallaRen.Expressions
{
    ///
    /// 定义java的interface结构
    ///
    public class InterfaceDeclaration : Statement
    {
        /// <summary>
        /// 修饰符
        /// </summary>
        internal Modifiers DeclarationModifiers { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        internal string Name { get; set; }

        /// <summary>
        /// 访问器
        /// </summary>
        /// <param name="visitor"></param>
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// 继承的类型
        /// </summary>
        internal MemType BaseType { get; set; }

        /// <summary>
        /// 泛型参数
        /// </summary>
        internal TypeParameters GenericParameters { get; set; }

        /// <summary>
        /// 最近添加的成员定义
        /// </summary>
        internal Statement Body { get; set; }

        /// <summary>
        /// 字段定义语句
        /// </summary>
        private List<FieldDecl> fields;

        /// <summary>
        /// 函数定义语句
        /// </summary>
        private List<FunctionDeclarationStatement> functions;

        /// <summary>
        /// 已加入的字段与函数（只读访问）
        /// </summary>
        internal List<FieldDecl> Fields
        {
            get { return fields; }
        }

        internal List<FunctionDeclarationStatement> Methods
        {
            get { return functions; }
        }

        internal List<FunctionDeclarationStatement> Functions
        {
            get { return functions; }
        }

        /// <summary>
        /// 添加字段定义
        /// </summary>
        /// <param name="statement"></param>
        internal void AddField(FieldDecl statement)
        {
            fields.Add(statement);
            // Body is overwritten on every add, so after adding a field and then a method it holds
            // the method; it does not gather all members.
            Body = statement;
        }

        /// <summary>
        /// 添加成员函数定义
        /// </summary>
        /// <param name="funcDjs"></param>
        internal void AddMethod(FunctionDeclarationStatement funcDjs)
        {
            functions.Add(funcDjs);
            Body = funcDjs;
        }

        /// <summary>
        /// Both lists are created here, so AddField and AddMethod can append without a null check,
        /// and the list properties are never null.
        /// </summary>
        public InterfaceDeclaration()
        {
            fields = new List<FieldDecl>();
            functions = new List<FunctionDeclarationStatement>();
        }
    }
}
