namespace DallaRen.Native
{
    public class ClassNote : BaseNote
    {
        string itext;

        public ClassNoteType NoteType;

        /// <summary>
        /// Plain pass-through to itext, with no checks on the value.
        /// </summary>
        public string Sample {
            get {
                return itext;
                  
            }
            set {
                itext = value;
            }
        }
    }


    
}
