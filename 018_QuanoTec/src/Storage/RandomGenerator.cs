/*
 * Produces random integers from RandomNumberGenerator; LowerBound(c) picks one with c digits, and
 * NextRandomDigits returns it as a string.
 */
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using Core2;

namespace Storage
{
    class RandomGenerator
    {
        internal static string NextRandomDigits(int c)
        {
            return LowerBound(c).ToString();
        }

        internal static int LowerBound(int c)
        {
            int r2 = 1;
            int r1 = 1;
            for(;r2 < c;r2++)
            {
                r1 *= 10;
            }
            int n = r1;
            // For c = 3 the loop runs twice, leaving r1 = 100 and bounds 100 and 999; any c of 1
            // or less gives bounds 1 and 9.
            int mm = 10 * r1 - 1;
            return NextRandom(n, mm);
        }
        
        internal static int NextRandom(int c, int e)
        {
            // Equal bounds are returned directly because GetInt32 throws when its lower bound is
            // not below its upper bound.
            if (c == e)
            {
                return c;
            }
            return RandomNumberGenerator.GetInt32(c, e);
        }
    }
}
