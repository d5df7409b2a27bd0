/*
 * Tests Dot1XSetting.FromCsv with xUnit: each case writes CSV text to a temporary file, loads it,
 * and checks either every parsed field or the ErrorCode of the thrown CmdifException.
 */
using System;
using System.IO;
using System.Net;
using Xunit;

namespace Dot1xUsbSettingTool.Tests
{
    public class Dot1XSettingTests
    {
        private static string WriteCsv(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Joins all twelve fields with "|" so one assertion checks a whole line, reading the three
        /// password fields back as plain text through NetworkCredential.
        /// </summary>
        private static string Fields(Dot1XSetting s)
        {
            return string.Join("|", s.Model, new NetworkCredential(string.Empty, s.AdminPassword).Password, s.EnableDot1X,
                s.ConnectionMethod, s.SSID, s.Protocol, s.LoginName, new NetworkCredential(string.Empty, s.Password).Password,
                s.CACertificate, s.ClientCertificate, new NetworkCredential(string.Empty, s.ClientCertificatePassword).Password,
                s.TTLSProtocol);
        }

        [Fact]
        public void FromCsvLoadsEachLineInOrderWithEveryField()
        {
            string path = WriteCsv("AX-10,adm1,1,0,Office,1,alice,pw1,ca1.pem,c1.pfx,cpw1,1\n"
                + "BX-20,adm2,0,1,,2,bob,pw2,ca2.pem,c2.pfx,cpw2,0\n");

            Dot1XSetting[] settings = Dot1XSetting.FromCsv(path);

            Assert.Equal(2, settings.Length);
            // Expected mapping: EnableDot1X 1 gives True, ConnectionMethod 0 Wireless, Protocol 1
            // EAP_TTLS, and TTLSProtocol 1 PAP.
            Assert.Equal("AX-10|adm1|True|Wireless|Office|EAP_TTLS|alice|pw1|ca1.pem|c1.pfx|cpw1|PAP", Fields(settings[0]));
            // An empty SSID stays empty, and 0, 1, 2 and 0 map to False, Wired, EAP_PEAP and
            // MS_CHAPv2.
            Assert.Equal("BX-20|adm2|False|Wired||EAP_PEAP|bob|pw2|ca2.pem|c2.pfx|cpw2|MS_CHAPv2", Fields(settings[1]));
        }

        [Fact]
        public void FromCsvThrowsCodeMinusOneForMissingFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".csv");

            CmdifException e = Assert.Throws<CmdifException>(() => Dot1XSetting.FromCsv(path));

            Assert.Equal(-1, e.ErrorCode);
        }

        [Fact]
        public void FromCsvThrowsCodeMinusOneWhenCommaInFieldShiftsTheCount()
        {
            // The password p,w splits into two fields, so the line has thirteen fields instead of
            // twelve and is rejected.
            string path = WriteCsv("AX-10,adm,1,0,Office,1,alice,p,w,ca.pem,c.pfx,cpw,1\n");

            CmdifException e = Assert.Throws<CmdifException>(() => Dot1XSetting.FromCsv(path));

            Assert.Equal(-1, e.ErrorCode);
        }
    }
}
