/*
 * Turns digit key presses, from the top row or the number pad, into candidate index values,
 * joining two digits typed within a time window into a two-digit number.
 */
using GARDENIA.UI.MX;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GARDENIA.UI
{
    public class NumberKeysHelper
    {
        /// <summary>
        /// Gap in milliseconds above which a press starts a new number.
        /// </summary>
        const int timeDiffThreshold_in_ms = 1024;
        
        public static Dictionary<Keys, short> keyNumberMap = new Dictionary<Keys, short>() 
        { 
            { Keys.D0, 0 },
            { Keys.D1, 1 },
            { Keys.D2, 2 }, 
            { Keys.D3, 3 }, 
            { Keys.D4, 4 }, 
            { Keys.D5, 5 }, 
            { Keys.D6, 6 }, 
            { Keys.D7, 7 },
            { Keys.D8, 8 }, 
            { Keys.D9, 9 },
            { Keys.NumPad0, 0 },
            { Keys.NumPad1, 1 },
            { Keys.NumPad2, 2 }, 
            { Keys.NumPad3, 3 }, 
            { Keys.NumPad4, 4 }, 
            { Keys.NumPad5, 5 }, 
            { Keys.NumPad6, 6 }, 
            { Keys.NumPad7, 7 },
            { Keys.NumPad8, 8 }, 
            { Keys.NumPad9, 9 } 
        };

        /// <summary>
        /// Starts at construction time, so a first press within the window is treated as a
        /// follow-on press while last is still 0.
        /// </summary>
        private DateTime lastKeytimestamp = DateTime.Now;

        private Int16 last;

        public static bool IsNumber(Keys keyData) {
            return keyNumberMap.ContainsKey(keyData);
        }

        /// <summary>
        /// Returns null for non-digit keys. After a gap longer than the threshold, a non-zero digit
        /// d gives [d] and 0 gives null. Within the window the previous digit is joined: pressing 1
        /// then 2 quickly gives [1], then [12, 2]; 1 then 0 gives [1], then [10]. Because last
        /// becomes the newest digit, 1, 2, 3 give [1], [12, 2], [23, 3].
        /// </summary>
        public List<Int16> GetIndex(Keys keyData) {
            if (!IsNumber(keyData)) {
                return null;
            }

            var ms = (DateTime.Now - lastKeytimestamp).TotalMilliseconds;
            lastKeytimestamp = DateTime.Now;

            if (ms > timeDiffThreshold_in_ms) {
                last = keyNumberMap[keyData];
                if (last > 0) {
                    return new List<Int16>() { last };
                }
                else {
                    return null;
                }
            }
            else {
                Int16 curr = keyNumberMap[keyData];
                // With no previous non-zero digit, a non-zero digit is only remembered and null is
                // returned.
                if (last == 0) {
                    last = curr;

                    if (curr == 0) {
                        return new List<Int16>((int)curr);
                    }

                    return null;
                }
                else {
                    Int16 combine = (Int16)(last * 10 + curr);
                    last = curr;

                    if (curr == 0) {
                        return new List<Int16>() { combine };
                    }

                    return new List<Int16>() { combine, curr };
                }

            }
        }

    }


}
