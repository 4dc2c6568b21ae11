// Stands in for SkiaSharp.QrCode.ECCLevel of the SkiaSharp.QrCode package (not served).
namespace SkiaSharp.QrCode
{
    /// <summary>
    /// QR error-correction level.
    /// </summary>
    public enum ECCLevel
    {
        L = 0
    }
}
