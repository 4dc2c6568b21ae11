/*
 * Plain data holders for marked-up text: HtmlBlock spans a region between a start and an end
 * HtmlPosition and carries a kind, an untyped data payload and a list of child blocks.
 * HtmlPosition records an offset, a length, a position type and a text value. Both expose their
 * state only through Get/Set method pairs and offer a Clone method.
 */
using System.Collections.Generic;
using QuanoTec.Sys.Model;

namespace DataAccess2
{
    internal class HtmlBlock
    {
        #region Properties

        private HtmlPosition _Start;
        private HtmlPosition _End;
        private object _Data;
        private HtmlBlockType _Kind;

        /// <summary>
        /// Copies only kind, end and start, so the copy has null data and its own new, empty child
        /// list. Start and end are copied as references, so the copy and the original share the
        /// same HtmlPosition objects, and a change made through one shows in the other.
        /// </summary>
        public HtmlBlock Clone()
        {
            HtmlBlock htb = new HtmlBlock();
            htb.SetKind(this.GetKind());
            htb.SetEnd(this.GetEnd());
            htb.SetStart(this.GetStart());
            return htb;
        }

        internal List<HtmlBlock> GetChildren()
        {
            return _Children;
        }

        internal void SetChildren(List<HtmlBlock> value)
        {
            _Children = value;
        }

        internal HtmlPosition GetStart()
        {
            return _Start;
        }

        internal void SetStart(HtmlPosition value)
        {
            _Start = value;
        }

        internal HtmlPosition GetEnd()
        {
            return _End;
        }

        internal void SetEnd(HtmlPosition value)
        {
            _End = value;
        }

        internal object GetData()
        {
            return _Data;
        }

        internal void SetData(object value)
        {
            _Data = value;
        }

        internal HtmlBlockType GetKind()
        {
            return _Kind;
        }

        internal void SetKind(HtmlBlockType value)
        {
            _Kind = value;
        }

        /// <summary>
        /// Initialised here so a new block never has a null child list; GetChildren returns null
        /// only after SetChildren(null).
        /// </summary>
        private List<HtmlBlock> _Children = new List<HtmlBlock>();
        #endregion
    }

    internal class HtmlPosition
    {
        #region Properties

        private int _Offset;
        private int _Length;
        private HtmlPosType _PosType;
        private string _Value;

        /// <summary>
        /// Copies all four values; the string is immutable, so the copy is independent of the
        /// original.
        /// </summary>
        public HtmlPosition Clone()
        {
            HtmlPosition htp = new HtmlPosition();
            htp.SetPosType(this.GetPosType());
            htp.SetOffset(this.GetOffset());
            htp.SetLength(this.GetLength());
            htp.SetValue(this.GetValue());
            return htp;
        }

        internal int GetOffset()
        {
            return _Offset;
        }

        internal void SetOffset(int value)
        {
            _Offset = value;
        }

        internal int GetLength()
        {
            return _Length;
        }

        internal void SetLength(int value)
        {
            _Length = value;
        }

        internal HtmlPosType GetPosType()
        {
            return _PosType;
        }

        internal void SetPosType(HtmlPosType value)
        {
            _PosType = value;
        }

        internal string GetValue()
        {
            return _Value;
        }

        internal void SetValue(string value)
        {
            _Value = value;
        }
        #endregion
    }
}
