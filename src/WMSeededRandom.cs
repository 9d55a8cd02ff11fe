using UnityEngine;

public class WMSeededRandom
{
	private int _seed;
	
	public WMSeededRandom (int pSeed = 1) {
		_seed = pSeed;
	}
	
	public int seed {
		get { return _seed; }
		// Zero is replaced with 1, because a Lehmer generator stuck at 0 would stay at 0 forever.
		set { if(value == 0) { _seed = 1; return; } _seed = value; }
	}
	
	/** 
	* generate random int
	*/
	
	private int _randomInt () {
		// Multiplies by 16807, which is the Lehmer multiplier, modulo int.MaxValue, in 32-bit
		// arithmetic that can overflow. The mask keeps 30 bits.
		return (seed = seed * 16807 % int.MaxValue) & 0x3FFFFFFF;
	}
	
	/** 
	* return a random between 0.f - 1.f from the seed
	*/
	
	public float random () {
		// The result is in [0,1], and 1 itself is possible.
		return _randomInt() / (float)0x3FFFFFFF;
	}
}
