namespace Core
{
    /// <summary>
    /// True when a path is left out of template processing.
    /// </summary>
    internal delegate bool PathMatcher(TemplateFileProcessor processor, string path);

    /// <summary>
    /// True when a file is copied as it is, without token replacement.
    /// </summary>
    internal delegate bool ValidationCheck(TemplateFileProcessor processor, string sourcePath, bool ignorePath, string fullFileName, string fileName, string fileExt);

    /// <summary>
    /// Maps a path or text line to its replacement.
    /// </summary>
    internal delegate string StringTransform(string text);

    /// <summary>
    /// Called for each designer element read from a design script; adds the models it builds.
    /// </summary>
    internal delegate bool JsonDesignLoader(string designerType, Newtonsoft.Json.Linq.JObject obj, System.Collections.Generic.List<QuanoTec.Design.BaseDesignModel> modelList);
}
