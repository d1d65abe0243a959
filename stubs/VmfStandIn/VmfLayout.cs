// Stand-in for VMF, the kiosk's vending software (a host program that cannot be had here).
// This file: the VMF folder layout under --root, made at start. Missing folders and files are created;
// existing files are never overwritten.
using System.IO;

namespace VmfStandIn
{
    public static class VmfLayout
    {
        public static void Create(string root)
        {
            foreach (string dir in new[] {
                "data/media/Products",        // product media (General_ProductMediaDirectory = <root>/data/media/Products/)
                "data/media",                 // ad media and the ads SWF
                "data/ps",                    // FlexMedia playlists
                "VmfService/PaymentProviders",
                "VmfService/Logs",            // VMF log files
                "VmfService/InventoryEmails", // inventory email files VMF writes
                "MSA" })
                Directory.CreateDirectory(Path.Combine(root, dir));

            WriteIfMissing(Path.Combine(root, "VmfService", "user.config"), AppSettings(
                ("LowInventoryThreshold", "3"),
                ("SupportProductCount", "True"),
                ("SendInventoryEmail", "True")));
            WriteIfMissing(Path.Combine(root, "VmfService", "PaymentProviders", "VMF2.MsaProvider.user.config"), AppSettings(
                ("MsaGeneric_File", Path.Combine(root, "MSA", "authorization.csv")),
                ("MsaGeneric_OutputFile", Path.Combine(root, "MSA", "transactions.csv")),
                ("MsaGeneric_LineFormat", "BadgeNum,Date,Time,Email,Email2")));
            WriteIfMissing(Path.Combine(root, "MSA", "authorization.csv"), "BadgeNum,Email\n"); // header only: the badge list FMS sends replaces it
        }

        static string AppSettings(params (string Key, string Value)[] settings)
        {
            var xml = new System.Text.StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<appSettings>\n");
            foreach (var (key, value) in settings)
                xml.Append("  <add key=\"").Append(System.Security.SecurityElement.Escape(key))
                   .Append("\" value=\"").Append(System.Security.SecurityElement.Escape(value)).Append("\" />\n");
            return xml.Append("</appSettings>\n").ToString();
        }

        static void WriteIfMissing(string path, string content)
        {
            if (!File.Exists(path)) File.WriteAllText(path, content);
        }
    }
}
