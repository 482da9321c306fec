/*
 * Shuffles a sequence by sorting it on a fresh cryptographically random double for each element,
 * and returns the result as a new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using TEENPATTI;

public class Shuffler : IShuffler
{
    public List<TObject> Shuffle<TObject>(IEnumerable<TObject> target)
    {
        return (from x in target
                orderby getRandomFloat64()
                select x).ToList<TObject>();
    }
    private static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();
    private static double getRandomFloat64()
    {
        byte[] buffer = new byte[8];
        random.GetBytes(buffer);
        // Keeping the top 53 bits and scaling by 2^-53 gives an exact double in [0, 1); all bits
        // set gives (2^53-1)/2^53, just below 1.
        ulong bits = BitConverter.ToUInt64(buffer, 0) >> 11;
        return bits * (1.0 / (1UL << 53));
    }
}
