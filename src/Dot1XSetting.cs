/*
 * Turns each line of a comma-separated file into one Dot1XSetting. FromCsv checks that the file
 * exists, splits each line on commas and requires exactly twelve fields. It parses the numeric
 * fields into a flag and enum values, and copies the three secret fields into SecureString
 * instances. A missing file or a wrong field count raises CmdifException(-1).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;

namespace Dot1xUsbSettingTool
{
    public class Dot1XSetting
    {
        public string Model { get; set; }
        public SecureString AdminPassword { get; set; }
        public bool EnableDot1X { get; set; }
        public ConnectionMethods ConnectionMethod { get; set; }
        public string SSID { get; set; }
        public Protocols Protocol { get; set; }
        public string LoginName { get; set; }
        public SecureString Password { get; set; }
        public string CACertificate { get; set; }
        public string ClientCertificate { get; set; }
        public SecureString ClientCertificatePassword { get; set; }
        public TTLSProtocols TTLSProtocol { get; set; }

        public enum ConnectionMethods
        {
            Wireless,
            Wired
        }

        public enum Protocols
        {
            EAP_TLS,
            EAP_TTLS,
            EAP_PEAP
        }

        public enum TTLSProtocols
        {
            MS_CHAPv2,
            PAP
        }

        /// <summary>
        /// Fields 2, 3, 5 and 11 must be integers; otherwise int.Parse throws FormatException
        /// rather than CmdifException. No header line is skipped.
        /// </summary>
        public static Dot1XSetting[] FromCsv(string csv)
        {
            if (!File.Exists(csv))
            {
                throw new CmdifException(-1);
            }
            List<Dot1XSetting> settings = new List<Dot1XSetting>();
            using (StreamReader sr = new StreamReader(csv))
            {
                while (!sr.EndOfStream)
                {
                    // Splitting does not honour quotes, so a comma inside an SSID or password adds
                    // a field; for example, a password "a,b" gives 13 fields and fails the check
                    // below.
                    string[] parameters = sr.ReadLine().Split(',');
                    if (parameters.Length != 12)
                    {
                        throw new CmdifException(-1);
                    }
                    // EnableDot1X is true for any non-zero value, so "5" gives true. The enum
                    // casts are not range-checked, so a 2 in field 3 gives an undefined
                    // ConnectionMethods value.
                    Dot1XSetting setting = new Dot1XSetting()
                    {
                        Model = parameters[0],
                        AdminPassword = new SecureString(),
                        EnableDot1X = int.Parse(parameters[2]) != 0,
                        ConnectionMethod = (ConnectionMethods)int.Parse(parameters[3]),
                        SSID = parameters[4],
                        Protocol = (Protocols)int.Parse(parameters[5]),
                        LoginName = parameters[6],
                        Password = new SecureString(),
                        CACertificate = parameters[8],
                        ClientCertificate = parameters[9],
                        ClientCertificatePassword = new SecureString(),
                        TTLSProtocol = (TTLSProtocols)int.Parse(parameters[11])
                    };
                    // Fields 1, 7 and 10 are appended to the empty SecureStrings created above; an
                    // empty field leaves the SecureString empty.
                    foreach (char c in parameters[1])
                    {
                        setting.AdminPassword.AppendChar(c);
                    }
                    foreach (char c in parameters[7])
                    {
                        setting.Password.AppendChar(c);
                    }
                    foreach (char c in parameters[10])
                    {
                        setting.ClientCertificatePassword.AppendChar(c);
                    }
                    settings.Add(setting);
                }
            }
            // An empty file yields an empty array.
            return settings.ToArray();
        }
    }
}
