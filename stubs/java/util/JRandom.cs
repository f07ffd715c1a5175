// Stands in for the framework's java.util.Random, with Java's 48-bit linear congruential generator.
using System;

namespace java.util
{
	public class JRandom
	{
		private const long MULTIPLIER = 0x5DEECE66DL;
		private const long ADDEND = 0xBL;
		private const long MASK = (1L << 48) - 1;

		private long seed_;

		public JRandom()
		{
			// Seeded from the clock, as Java's new Random() is, unless GAME_SEED fixes it for repeatable runs.
			string fixedSeed = Environment.GetEnvironmentVariable("GAME_SEED");
			long seed = string.IsNullOrEmpty(fixedSeed) ? DateTime.UtcNow.Ticks : long.Parse(fixedSeed);
			seed_ = (seed ^ MULTIPLIER) & MASK;
		}

		private int Next(int bits)
		{
			seed_ = (seed_ * MULTIPLIER + ADDEND) & MASK;
			return (int)((ulong)seed_ >> (48 - bits));
		}

		public int NextInt()
		{
			return Next(32);
		}
	}
}
