using Core;
using Newtonsoft.Json.Linq;
using ResourceKeys = Core2.ResourceKeys;

namespace Models
{
    /// <summary>
    /// Frame of a translation page style (StyleConfig.Edge): head, bottom and gap sizes, depth and
    /// four text values.
    /// </summary>
    internal class FrameSpec : QuanoTec.Design.BaseAttr
    {
        public int HeadA;

        public int HeadB;

        public int BottomA;

        public int BottomB;

        public int GapA;

        public int Depth;

        public string TextA = string.Empty;

        public string TextB = string.Empty;

        public string TextC = string.Empty;

        public string TextD = string.Empty;

        internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            JsonHelper2.AddInt(wrapper, HeadA, json, ResourceKeys.FrameHeadAKey());
            JsonHelper2.AddInt(wrapper, HeadB, json, ResourceKeys.FrameHeadBKey());
            JsonHelper2.AddInt(wrapper, BottomA, json, ResourceKeys.FrameBottomAKey());
            JsonHelper2.AddInt(wrapper, BottomB, json, ResourceKeys.FrameBottomBKey());
            JsonHelper2.AddInt(wrapper, GapA, json, ResourceKeys.FrameGapAKey());
            JsonHelper2.AddInt(wrapper, Depth, json, ResourceKeys.FrameDepthKey());
            JsonHelper2.AddString(wrapper, TextA, json, ResourceKeys.FrameTextAKey());
            JsonHelper2.AddString(wrapper, TextB, json, ResourceKeys.FrameTextBKey());
            JsonHelper2.AddString(wrapper, TextC, json, ResourceKeys.FrameTextCKey());
            JsonHelper2.AddString(wrapper, TextD, json, ResourceKeys.FrameTextDKey());
        }

        internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            HeadA = JsonHelper2.GetInt(wrapper, json, ResourceKeys.FrameHeadAKey());
            HeadB = JsonHelper2.GetInt(wrapper, json, ResourceKeys.FrameHeadBKey());
            BottomA = JsonHelper2.GetInt(wrapper, json, ResourceKeys.FrameBottomAKey());
            BottomB = JsonHelper2.GetInt(wrapper, json, ResourceKeys.FrameBottomBKey());
            GapA = JsonHelper2.GetInt(wrapper, json, ResourceKeys.FrameGapAKey());
            Depth = JsonHelper2.GetInt(wrapper, json, ResourceKeys.FrameDepthKey());
            TextA = JsonHelper2.GetString(wrapper, json, ResourceKeys.FrameTextAKey());
            TextB = JsonHelper2.GetString(wrapper, json, ResourceKeys.FrameTextBKey());
            TextC = JsonHelper2.GetString(wrapper, json, ResourceKeys.FrameTextCKey());
            TextD = JsonHelper2.GetString(wrapper, json, ResourceKeys.FrameTextDKey());
        }
    }

    /// <summary>
    /// Footer of a translation page style (StyleConfig.Footer): top, left and right sizes and the
    /// body, note, caption and footer texts.
    /// </summary>
    internal class ContentSpec : QuanoTec.Design.BaseAttr
    {
        public int TopA;

        public int TopB;

        public int LeftA;

        public int LeftB;

        public int RightA;

        public int RightB;

        public string BodyText = string.Empty;

        public string NoteText = string.Empty;

        public string CaptionText = string.Empty;

        public string FooterText = string.Empty;

        internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            JsonHelper2.AddInt(wrapper, TopA, json, ResourceKeys.ContentTopAKey());
            JsonHelper2.AddInt(wrapper, TopB, json, ResourceKeys.ContentTopBKey());
            JsonHelper2.AddInt(wrapper, LeftA, json, ResourceKeys.ContentLeftAKey());
            JsonHelper2.AddInt(wrapper, LeftB, json, ResourceKeys.ContentLeftBKey());
            JsonHelper2.AddInt(wrapper, RightA, json, ResourceKeys.ContentRightAKey());
            JsonHelper2.AddInt(wrapper, RightB, json, ResourceKeys.ContentRightBKey());
            JsonHelper2.AddString(wrapper, BodyText, json, ResourceKeys.ContentBodyKey());
            JsonHelper2.AddString(wrapper, NoteText, json, ResourceKeys.ContentNoteKey());
            JsonHelper2.AddString(wrapper, CaptionText, json, ResourceKeys.ContentCaptionKey());
            JsonHelper2.AddString(wrapper, FooterText, json, ResourceKeys.ContentFooterKey());
        }

        internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            TopA = JsonHelper2.GetInt(wrapper, json, ResourceKeys.ContentTopAKey());
            TopB = JsonHelper2.GetInt(wrapper, json, ResourceKeys.ContentTopBKey());
            LeftA = JsonHelper2.GetInt(wrapper, json, ResourceKeys.ContentLeftAKey());
            LeftB = JsonHelper2.GetInt(wrapper, json, ResourceKeys.ContentLeftBKey());
            RightA = JsonHelper2.GetInt(wrapper, json, ResourceKeys.ContentRightAKey());
            RightB = JsonHelper2.GetInt(wrapper, json, ResourceKeys.ContentRightBKey());
            BodyText = JsonHelper2.GetString(wrapper, json, ResourceKeys.ContentBodyKey());
            NoteText = JsonHelper2.GetString(wrapper, json, ResourceKeys.ContentNoteKey());
            CaptionText = JsonHelper2.GetString(wrapper, json, ResourceKeys.ContentCaptionKey());
            FooterText = JsonHelper2.GetString(wrapper, json, ResourceKeys.ContentFooterKey());
        }
    }
}
