/*
 * Pairs one character with an occurrence count, and instances order by Count alone.
 */
using System;

namespace TextInformation.BL
{
    public class CharInfo : IComparable
    {
        private char _char;
        public char Letter => _char;
        public string Str => _char.ToString();
        public int Count { get; set; }
        public CharInfo(char c)
        {
            _char = c;
        }

        /// <summary>
        /// Equal counts compare as equal, and any argument that is not a CharInfo, null included,
        /// throws.
        /// </summary>
        public int CompareTo(object o)
        {
            var c = o as CharInfo;
            if (c != null)
            {
                return Count.CompareTo(c.Count);
            }

            throw new Exception("It's impossible to compare two objects");
        }
    }
}
