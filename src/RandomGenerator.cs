using System;

namespace Obsalin
{
    public class RandomGenerator
    {
        static readonly Random Random = new Random();

        //a whole number from min to max
        public int RandomNumber(int min, int max)
        {
            return Random.Next(min, max + 1);
        }
    }
}
