/*
 * Sub-function kinds of a package, all numbered implicitly from None at 0, so each member's value
 * is its position, ending with SubFormPicker at 30.
 */
namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// package 子功能类型
    /// </summary>
    public enum PackageSubFunType
    {
        /// <summary>
        /// 无子类型，大类型是唯一的
        /// </summary>
        None=0,

       
        ClientListJsMethods,

        /// <summary>
        /// 复数
        /// </summary>
        ServerClassMethods,


        ClientListJsData,

        ClientListOnLoadScript,

        Css,

        ListCss,

        ClientOnLoadScript,

        ServerOnLoadScript,

        ClientJsData,

        ServerScriptFlow,


        ClientJsMethods,

        ServerScriptMethods,

        ServerBeginLoadScript,

        ServerAfterLoadScript,

        ServerOtherMethods,

        ServerFillDataScriptFlow,

        ServerFillListDataScriptFlow,

        ServerSetDefaultValueScriptFlow,

        ServerDeleteScriptFlow,

        ServerAfterDeleteScriptFlow,


        /// <summary>
        /// MenuEdit is 21 here; inserting a member above it would renumber it and every member
        /// below.
        /// </summary>
        MenuEdit,

        DesignConfig,

        ListDesignConfig,
        
        
        ServerCutInScript,
        //进去中断配置
        ClientCutInScript,

        ListClientCutInScript,

        ServerCutInStartScript,

        ServerCutInEndScript,
        /// <summary>
        /// FormPicker and SubFormPicker, 29 and 30, are the last, so appending after them keeps
        /// every earlier value unchanged.
        /// </summary>
        FormPicker,
        SubFormPicker
    }
}
