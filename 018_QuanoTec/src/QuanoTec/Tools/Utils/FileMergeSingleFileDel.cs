namespace QuanoTec.Tools.Utils
{
    /// <summary>
    /// Reads one listed file for FileMerge and returns the text to merge in its place.
    /// </summary>
    public delegate string FileMergeSingleFileDel(string filePath);
}
