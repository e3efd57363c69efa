/*
 * Converts between non-negative integers and base-62 strings whose digits are 0-9, A-Z and then
 * a-z, for values 0 to 61. StToDecimal adds each character's value times 62 raised to its place.
 * DecimalToSt builds the string by repeated division, prepending the remainders. The two private
 * tables map single digits in each direction.
 */
using System;

namespace BDF2007
{
    class STConverter
    {
        /// <summary>
        /// Returns -1 when an exception is thrown, such as for a null string; an empty string gives
        /// 0, and characters outside the table count as 0.
        /// </summary>
        public static int StToDecimal(string STCount)
        {
            int dec = 0;
            try
            {
                for (int index = 0; index < STCount.Length; index++)
                {
                    int tmp = DecimalCharConvert(STCount.Substring(index,1));
                    if (index != STCount.Length - 1)
                    {
                        // Place value counts from the right: for "21", '2' gets 62^1 = 124 and the
                        // final '1' keeps weight 1, totalling 125. 62^5 = 916,132,832 is the
                        // highest place that fits in an int, so strings of six or more digits
                        // exceed its range.
                        int counter = (int)Math.Pow(62, (STCount.Length - index - 1));
                        tmp *= counter;
                    }
                    dec += tmp;
                }
            }
            catch (Exception)
            {
                return -1;
            }
            return dec;
        }

        /// <summary>
        /// Digits are produced least significant first and prepended; e.g. for 125, 125 % 62 = 1
        /// gives "1", then 125 / 62 = 2 gives "21". Zero gives "0".
        /// </summary>
        public static string DecimalToSt(int STCount)
        {
            string st = "";
            int tmp = STCount;
            while (true)
            {
                if (tmp >= 62)
                {
                    st = STCharConvert(tmp % 62) + st;
                    tmp = tmp / 62;
                }
                else
                {
                    // A negative input arrives here at once; its remainder is negative, matches no
                    // table entry and yields an empty string.
                    st = STCharConvert(tmp % 62) + st;
                    break;
                }
            }

            return st;
        }

        /// <summary>
        /// Maps 0 to 61 to its digit character; any other value leaves temp empty.
        /// </summary>
        private static string STCharConvert(int STCount)
        {
            string temp = "";
            switch (STCount)
            {
                case 0: temp = "0"; break;
                case 1: temp = "1"; break;
                case 2: temp = "2"; break;
                case 3: temp = "3"; break;
                case 4: temp = "4"; break;
                case 5: temp = "5"; break;
                case 6: temp = "6"; break;
                case 7: temp = "7"; break;
                case 8: temp = "8"; break;
                case 9: temp = "9"; break;
                case 10: temp = "A"; break;
                case 11: temp = "B"; break;
                case 12: temp = "C"; break;
                case 13: temp = "D"; break;
                case 14: temp = "E"; break;
                case 15: temp = "F"; break;
                case 16: temp = "G"; break;
                case 17: temp = "H"; break;
                case 18: temp = "I"; break;
                case 19: temp = "J"; break;
                case 20: temp = "K"; break;
                case 21: temp = "L"; break;
                case 22: temp = "M"; break;
                case 23: temp = "N"; break;
                case 24: temp = "O"; break;
                case 25: temp = "P"; break;
                case 26: temp = "Q"; break;
                case 27: temp = "R"; break;
                case 28: temp = "S"; break;
                case 29: temp = "T"; break;
                case 30: temp = "U"; break;
                case 31: temp = "V"; break;
                case 32: temp = "W"; break;
                case 33: temp = "X"; break;
                case 34: temp = "Y"; break;
                case 35: temp = "Z"; break;
                case 36: temp = "a"; break;
                case 37: temp = "b"; break;
                case 38: temp = "c"; break;
                case 39: temp = "d"; break;
                case 40: temp = "e"; break;
                case 41: temp = "f"; break;
                case 42: temp = "g"; break;
                case 43: temp = "h"; break;
                case 44: temp = "i"; break;
                case 45: temp = "j"; break;
                case 46: temp = "k"; break;
                case 47: temp = "l"; break;
                case 48: temp = "m"; break;
                case 49: temp = "n"; break;
                case 50: temp = "o"; break;
                case 51: temp = "p"; break;
                case 52: temp = "q"; break;
                case 53: temp = "r"; break;
                case 54: temp = "s"; break;
                case 55: temp = "t"; break;
                case 56: temp = "u"; break;
                case 57: temp = "v"; break;
                case 58: temp = "w"; break;
                case 59: temp = "x"; break;
                case 60: temp = "y"; break;
                case 61: temp = "z"; break;
            }
            return temp;
        }
        /// <summary>
        /// Inverse table for one-character strings; anything unmatched gives 0, the same value as
        /// "0".
        /// </summary>
        private static int DecimalCharConvert(string STChar)
        {
            int temp = 0;
            switch(STChar)
            {
                case "0": temp = 0; break;
                case "1": temp = 1; break;
                case "2": temp = 2; break;
                case "3": temp = 3; break;
                case "4": temp = 4; break;
                case "5": temp = 5; break;
                case "6": temp = 6; break;
                case "7": temp = 7; break;
                case "8": temp = 8; break;
                case "9": temp = 9; break;
                case "A": temp = 10; break;
                case "B": temp = 11; break;
                case "C": temp = 12; break;
                case "D": temp = 13; break;
                case "E": temp = 14; break;
                case "F": temp = 15; break;
                case "G": temp = 16; break;
                case "H": temp = 17; break;
                case "I": temp = 18; break;
                case "J": temp = 19; break;
                case "K": temp = 20; break;
                case "L": temp = 21; break;
                case "M": temp = 22; break;
                case "N": temp = 23; break;
                case "O": temp = 24; break;
                case "P": temp = 25; break;
                case "Q": temp = 26; break;
                case "R": temp = 27; break;
                case "S": temp = 28; break;
                case "T": temp = 29; break;
                case "U": temp = 30; break;
                case "V": temp = 31; break;
                case "W": temp = 32; break;
                case "X": temp = 33; break;
                case "Y": temp = 34; break;
                case "Z": temp = 35; break;
                case "a": temp = 36; break;
                case "b": temp = 37; break;
                case "c": temp = 38; break;
                case "d": temp = 39; break;
                case "e": temp = 40; break;
                case "f": temp = 41; break;
                case "g": temp = 42; break;
                case "h": temp = 43; break;
                case "i": temp = 44; break;
                case "j": temp = 45; break;
                case "k": temp = 46; break;
                case "l": temp = 47; break;
                case "m": temp = 48; break;
                case "n": temp = 49; break;
                case "o": temp = 50; break;
                case "p": temp = 51; break;
                case "q": temp = 52; break;
                case "r": temp = 53; break;
                case "s": temp = 54; break;
                case "t": temp = 55; break;
                case "u": temp = 56; break;
                case "v": temp = 57; break;
                case "w": temp = 58; break;
                case "x": temp = 59; break;
                case "y": temp = 60; break;
                case "z": temp = 61; break;
            }
            return temp;
        }
    }
}
