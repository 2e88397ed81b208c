/*
 * Builds a Size-keyed dictionary. Size compares by value, so the third assignment replaces the (2,
 * 3) entry, leaving two.
 */
using System.Collections.Generic;
using System.Drawing;


namespace GARDENIA.Test
{
    class DictTest
    {
        public static void TestDict()
        {
            Dictionary<Size, Core.EQ> table = new Dictionary<Size, Core.EQ>();
            table[new Size(2, 3)] = Core.EQ.Create(0);
            table[new Size(3, 3)] = Core.EQ.Create(1);
            table[new Size(2, 3)] = Core.EQ.Create(2);
        }
    }
}
