/*
 * Checks a text stream and counts its letters for ListActions.Open; both methods leave the stream
 * at position 0.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace TextInformation.BL.Utils
{
    public static class Analyze
    {
        public static bool IsValidFile(Stream stream)
        {
            string line;
            bool valid = true;
            stream.Position = 0;
            var reader = new StreamReader(stream);
            while ((line = reader.ReadLine())!=null)
            {
                // A line with any character in the ranges А-Я or а-я makes the file invalid and
                // ends the scan.
                if (Regex.IsMatch(line, @"[А-Яа-я]"))
                {
                    valid = false;
                    break;
                }
            }
            stream.Position = 0;
            return valid;
        }

        public static IEnumerable<CharInfo> ParseFile(Stream stream)
        {
            List<CharInfo> list = new List<CharInfo>();
            var reader = new StreamReader(stream);
            // Rereads the whole stream once per letter. Lowercasing makes the counts
            // case-insensitive, so "Abba" gives a 2 and b 2, and only letters that occur are kept,
            // in alphabetical order.
            for (char i = 'a'; i <= 'z'; i++)
            {
                var letter = new CharInfo(i);
                stream.Position = 0;

                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    letter.Count += Regex.Matches(line.ToLower(), letter.Str).Count;
                }

                if (letter.Count > 0)
                    list.Add(letter);
            }
            stream.Position = 0;
            return list;
        }
    }
}
