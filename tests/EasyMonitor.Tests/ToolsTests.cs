/*
 * Unit tests for the Tools helpers: CRC bytes for known frames, the language lookup fallback, the
 * string encryption round trip with MD5, and the signing of TMS realtime uploads.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using HttpUtils;
using Tools;
using Xunit;

namespace EasyMonitor.Tests
{
    public class ToolsTests
    {
        [Theory]
        [InlineData(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x08 }, 0x44, 0x0C)]
        [InlineData(new byte[] { 0x55, 0x84, 0x00, 0x00, 0x00, 0x00 }, 0xFC, 0x00)]
        [InlineData(new byte[] { 0x01, 0x06, 0x00, 0x03, 0x00, 0x01 }, 0xB8, 0x0A)]
        public void Crc_MatchesFramesTheCodeHolds(byte[] frame, byte lo, byte hi)
        {
            // The two returned CRC bytes come low byte first, as the expected pairs in the
            // InlineData show.
            byte[] crc = CRC.calculateCRC(ref frame, frame.Length);
            Assert.Equal(new[] { lo, hi }, crc);

            byte[] full = frame.Concat(crc).ToArray();
            Assert.True(CRC.checkCRC(ref full, full.Length));
            // Flipping one bit of a frame byte must make checkCRC fail, so a passing check is not
            // just accepting any frame.
            full[2] ^= 0x01;
            Assert.False(CRC.checkCRC(ref full, full.Length));
        }

        [Fact]
        public void Lan_GetEn_TextWithoutEntry_ReturnsTextAsGiven()
        {
            new Lauguage.Lan(1);
            // A text with no table entry must come back unchanged.
            Assert.Equal("表中没有的文字", Lauguage.Lan.GetEn("表中没有的文字"));
            new Lauguage.Lan(0);
        }

        [Fact]
        public void Encrypt_RoundTrips_AndMd5IsUpperHex()
        {
            Encrypt e = new Encrypt();
            string cipher = e.EncryptString("1,1,0,1");
            Assert.NotEqual("1,1,0,1", cipher);
            Assert.Equal("1,1,0,1", e.DecryptString(cipher));
            // MD5 of "123456", written as 32 uppercase hex digits.
            Assert.Equal("E10ADC3949BA59ABBE56E057F20F883E", Tools.MD5.MDString("123456"));
        }

        [Fact]
        public void TmsRealtime_SignsSortedFieldsWithSecret_AndSendsWithoutIt()
        {
            TMS_DataPacking p = new TMS_DataPacking { AppKey = "k1", AppSecret = "s1" };
            string sent = p.UploadRealtime("W1", "L1", "2026-01-02 03:04:05", 21.5f, 40f, 0, 0, 100);

            Assert.DoesNotContain("appsecret", sent);
            // UploadRealtime makes its own timestamp, so the test reads it back from the sent
            // query before rebuilding the signed string.
            string ts = sent.Split('&').First(x => x.StartsWith("timestamp=")).Substring(10);
            // Keys are in alphabetical order, appsecret is included for signing only, and 40f is
            // written as "40.0".
            string signed = "appkey=k1&appsecret=s1&gatherTime=2026-01-02 03:04:05&humidometerProbe1=40.0&locationName=L1"
                + "&power=100&thermometerProbe1=21.5&timestamp=" + ts + "&warehouseNo=W1";
            using (SHA1 sha = SHA1.Create())
            {
                // The expected signature is the SHA-1 hash as lowercase hex without dashes.
                string sig = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(signed))).Replace("-", "").ToLower();
                Assert.EndsWith("&signature=" + sig, sent);
            }
        }
    }
}
