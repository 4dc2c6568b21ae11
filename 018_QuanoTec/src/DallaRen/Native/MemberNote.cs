using System;
using System.Collections.Generic;

namespace DallaRen.Native
{
    /// <summary>
    /// 成员（方法、属性）的说明：参数与返回值说明。
    /// </summary>
    [Serializable]
    public class MemberNote : BaseNote
    {
        public List<ParameterNote> Parameters { get; set; }
        public string ReturnNote { get; set; }
        public bool IsStatic { get; set; }
        public string Sample { get; set; }
        public QuanoTec.Sys.Formula.MemberNoteType NoteType { get; set; }
    }
}
