using System.Collections.Generic;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 函数声明与函数表达式共有的成员。
    /// </summary>
    public interface IFunctionDeclaration
    {
        string Name { get; set; }
        List<FormalParameter> Parameters { get; set; }
        Statement Statement { get; set; }
        MethodDeclarationType MethodDeclarationType { get; set; }
    }
}
