// Part of the stand-ins: reads the text files that describe the simulated phone and the preferences.
using System;
using System.Collections.Generic;
using System.IO;

namespace Nokia.CareSuite
{
    /// <summary>
    /// One Key=Value a line, keys in any case; blank lines and lines starting with # are skipped.
    /// </summary>
    internal static class KeyValueFile
    {
        internal static Dictionary<string, string> Read(string path)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in File.ReadAllLines(path))
            {
                var text = line.Trim();
                if (text.Length == 0 || text.StartsWith("#"))
                {
                    continue;
                }
                int equals = text.IndexOf('=');
                if (equals < 1)
                {
                    throw new InvalidDataException(string.Format("{0}: \"{1}\" is not Key=Value.", path, text));
                }
                values[text.Substring(0, equals).Trim()] = text.Substring(equals + 1).Trim();
            }
            return values;
        }
    }
}
