/*
 * Drawing plugin contract. The QR code and captcha calls return byte arrays, MakeThumb reports
 * success as a bool, and DrawMindCore takes key names that default to "label" and "child".
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace com.jalvanix.ixritec.plugin.drawing
{
    public interface IDrawing
    {
        public byte[] GenerateQRCode(string content);
        public byte[] GetVerificationCode(string captchaText);
        public bool MakeThumb(string imagePath, string thumbnailPath, int width, int height);
        public byte[] DrawMindCore(ZmHash srchash, ZmHash config, string labelName = "label", string childName = "child");
    }
}
