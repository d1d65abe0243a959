// Stand-in for FMS, the fleet server (a server that commands other machines; it is not rebuilt). This file:
// the badges an operator put in badges.csv, answered in full when any changed since a date.
//
// badges.csv: one badge a line, in the kiosk's MSA authorization file format, followed by a comma and the
// date the line last changed (ISO 8601; without an offset it is UTC), e.g. "1234;Ann Lee,2026-03-01T08:00:00Z".
// The first line may be a header: it is one whose last field is no date ("Badge;Name,Changed"). The answer
// is every line, without its last field, the header (so stripped) first, when any line changed after `since`
// (the kiosk writes it as its whole MSA authorization file); an empty body when none changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace FmsStandIn
{
    public static class Badges
    {
        private const DateTimeStyles Utc = DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal;

        public static bool TryParseDate(string text, out DateTime date) =>
            DateTime.TryParse(text?.Trim(), CultureInfo.InvariantCulture, Utc, out date);

        public static string ChangedSince(string csvPath, DateTime since)
        {
            if (!File.Exists(csvPath))
            {
                return string.Empty;
            }
            string content = File.ReadAllText(csvPath);
            string newLine = content.Contains("\r\n") ? "\r\n" : "\n";
            string header = null;
            List<string> rows = new List<string>();
            bool first = true, anyChanged = false;
            foreach (string rawLine in content.Split('\n'))
            {
                string line = rawLine.TrimEnd('\r');
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                int comma = line.LastIndexOf(',');
                string row = comma < 0 ? line : line.Substring(0, comma);
                string changed = comma < 0 ? string.Empty : line.Substring(comma + 1);
                if (TryParseDate(changed, out DateTime changedDate))
                {
                    rows.Add(row);
                    anyChanged |= changedDate > since;
                }
                else if (first)
                {
                    header = row;
                }
                else
                {
                    Console.WriteLine($"badges.csv: skipped a line whose last field is no date: {line}");
                }
                first = false;
            }
            if (!anyChanged)
            {
                return string.Empty;
            }
            if (header != null)
            {
                rows.Insert(0, header);
            }
            return string.Join(newLine, rows) + newLine;
        }
    }
}
