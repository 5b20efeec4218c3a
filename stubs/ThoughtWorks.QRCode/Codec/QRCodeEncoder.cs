// Stand-in for ThoughtWorks.QRCode.Codec.QRCodeEncoder (ThoughtWorks.QRCode.dll). The QR code
// itself is made by the NuGet package QRCoder; only the members the program calls are here.
using System.Drawing;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        /// <summary>Pixels per QR module (the program sets 3).</summary>
        public int QRCodeScale { get; set; } = 4;

        /// <summary>Encodes the text as a black-on-white QR code bitmap.</summary>
        public Bitmap Encode(string content)
        {
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content, QRCodeGenerator.ECCLevel.M))
            using (QRCoder.QRCode code = new QRCoder.QRCode(data))
            {
                return code.GetGraphic(QRCodeScale);
            }
        }
    }
}
