// Stands in for SkiaSharp.QrCode.Image.QrCode and Vector2Slim of the SkiaSharp.QrCode package (not served).
// The QR encoding is done by the served QRCoder package; the modules are drawn with SkiaSharp.
using System.IO;
using QRCoder;

namespace SkiaSharp.QrCode.Image
{
    /// <summary>
    /// Width and height of the image in pixels.
    /// </summary>
    public struct Vector2Slim
    {
        public int X;
        public int Y;

        public Vector2Slim(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>
    /// A QR code of the given content drawn black on white into an image of the given size and format.
    /// </summary>
    public class QrCode
    {
        private readonly string content;
        private readonly Vector2Slim qrSize;
        private readonly SKEncodedImageFormat outputFormat;

        public QrCode(string content, Vector2Slim qrSize, SKEncodedImageFormat outputFormat)
        {
            this.content = content;
            this.qrSize = qrSize;
            this.outputFormat = outputFormat;
        }

        /// <summary>
        /// Encodes the content and writes the image to outputImage. The module matrix includes its
        /// quiet zone and is stretched over the whole image.
        /// </summary>
        public void GenerateImage(Stream outputImage, bool forceUtf8 = false, ECCLevel eccLevel = ECCLevel.L)
        {
            QRCodeGenerator.ECCLevel level = (QRCodeGenerator.ECCLevel)(int)eccLevel;
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content, level, forceUtf8))
            using (SKBitmap bitmap = new SKBitmap(qrSize.X, qrSize.Y))
            {
                using (SKCanvas canvas = new SKCanvas(bitmap))
                using (SKPaint paint = new SKPaint { Color = SKColors.Black, IsAntialias = false, Style = SKPaintStyle.Fill })
                {
                    canvas.Clear(SKColors.White);
                    int count = data.ModuleMatrix.Count;
                    float cellWidth = (float)qrSize.X / count;
                    float cellHeight = (float)qrSize.Y / count;
                    for (int row = 0; row < count; row++)
                    {
                        for (int col = 0; col < count; col++)
                        {
                            if (data.ModuleMatrix[row][col])
                            {
                                canvas.DrawRect(SKRect.Create(col * cellWidth, row * cellHeight, cellWidth, cellHeight), paint);
                            }
                        }
                    }
                }
                using (SKImage image = SKImage.FromBitmap(bitmap))
                using (SKData encoded = image.Encode(outputFormat, 100))
                {
                    encoded.SaveTo(outputImage);
                }
            }
        }
    }
}
