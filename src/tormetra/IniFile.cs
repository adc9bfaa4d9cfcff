/*
 * Writes one key=value line into an INI-style text file. The whole file is read into a list of
 * lines, the list is edited, and all of it is written back.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace tormetra
{
    public class IniFile
    {
        private string cFileName;

        public IniFile(string fileName)
        {
            cFileName = fileName;
        }

        /// <summary>
        /// [section] の key=value を書き込む（ファイル・セクションが無ければ作り、キーが有れば置き換える）
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void WriteValue(string section, string key, object value)
        {
            List<string> lines = File.Exists(cFileName) ? new List<string>(File.ReadAllLines(cFileName)) : new List<string>();

            // Section names match after trimming and ignoring case, so "[Data]" is found for
            // section "data"; a section that isn't there is added at the end.
            int iSection = lines.FindIndex(l => l.Trim().Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase));
            if (iSection < 0)
            {
                lines.Add("[" + section + "]");
                iSection = lines.Count - 1;
            }

            //　セクションの終わり（次のセクションかファイルの終わり）
            int iEnd = iSection + 1;
            while (iEnd < lines.Count && !lines[iEnd].TrimStart().StartsWith("["))
            {
                iEnd++;
            }

            string cLine = key + "=" + Convert.ToString(value);
            // Searches only between the header and iEnd, so the same key in another section is
            // left alone; only the first match is replaced.
            int iKey = lines.FindIndex(iSection + 1, iEnd - iSection - 1,
                                       l => l.Contains("=") && l.Split('=')[0].Trim().Equals(key, StringComparison.OrdinalIgnoreCase));
            if (iKey < 0)
            {
                // A new key goes last in its section: given [A], x=1, [B], writing section A, key
                // y, value 2 puts y=2 just before [B].
                lines.Insert(iEnd, cLine);
            }
            else
            {
                lines[iKey] = cLine;
            }

            File.WriteAllLines(cFileName, lines);
        }
    }
}
