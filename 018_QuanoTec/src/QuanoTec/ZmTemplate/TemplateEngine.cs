namespace QuanoTec.ZmTemplate
{
    /// <summary>
    /// 生成代码所用的模板引擎；默认值 None 表示未指定
    /// </summary>
    public enum TemplateEngine
    {
        None,
        Default,
        NetMvc,
        JFMaker,
        TpPhp,
        Mako,
        Ets,
        Ejs,
        Vue,
        CodeSmith3
    }
}
