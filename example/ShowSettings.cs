#:project ../src/Dot1xUsbSettingTool.csproj
// Example: loads the settings CSV named by the first argument and prints one line a device, passwords left out.
using System;
using Dot1xUsbSettingTool;

try
{
    foreach (Dot1XSetting s in Dot1XSetting.FromCsv(args[0]))
    {
        Console.WriteLine($"{s.Model}: EnableDot1X={s.EnableDot1X} ConnectionMethod={s.ConnectionMethod} SSID={s.SSID}"
            + $" Protocol={s.Protocol} LoginName={s.LoginName} CACertificate={s.CACertificate}"
            + $" ClientCertificate={s.ClientCertificate} TTLSProtocol={s.TTLSProtocol}");
    }
}
catch (CmdifException e)
{
    Console.WriteLine($"{args[0]}: not loaded, error code {e.ErrorCode}");
    return 1;
}
return 0;
