// Stand-in for the FractalNoise helper that SmoothRandom uses, own code: 2D gradient noise summed
// over the octaves as a hybrid multifractal.
using System;

public class FractalNoise {

	readonly float[] exponents;
	readonly float lacunarity;
	readonly float octaves;

	/// <summary>Octave i is weighted by lacunarity^(-i * fractalIncrement); a fraction of an octave adds that share of one more.</summary>
	public FractalNoise (float fractalIncrement, float lacunarity, float octaves) {
		this.lacunarity = lacunarity;
		this.octaves = octaves;
		exponents = new float[(int)octaves + 1];
		for (int i = 0; i < exponents.Length; i++) {
			exponents[i] = (float)Math.Pow (lacunarity, -i * fractalIncrement);
		}
	}

	public float HybridMultifractal (float x, float y, float offset) {
		float result = (Noise (x, y) + offset) * exponents[0];
		float weight = result;
		int i;
		for (i = 1; i < (int)octaves; i++) {
			x *= lacunarity;
			y *= lacunarity;
			weight = Math.Min (weight, 1);
			float signal = (Noise (x, y) + offset) * exponents[i];
			result += weight * signal;
			weight *= signal;
		}
		float remainder = octaves - (int)octaves;
		if (remainder > 0) {
			result += remainder * Noise (x * lacunarity, y * lacunarity) * exponents[i];
		}
		return result;
	}

	// Each lattice corner gets a hashed unit gradient; the corners' dot products are blended smoothly.
	static float Noise (float x, float y) {
		int ix = (int)Math.Floor (x);
		int iy = (int)Math.Floor (y);
		float fx = x - ix;
		float fy = y - iy;
		float u = Fade (fx);
		float bottom = Lerp (Corner (ix, iy, fx, fy), Corner (ix + 1, iy, fx - 1, fy), u);
		float top = Lerp (Corner (ix, iy + 1, fx, fy - 1), Corner (ix + 1, iy + 1, fx - 1, fy - 1), u);
		return Lerp (bottom, top, Fade (fy));
	}

	static float Corner (int ix, int iy, float dx, float dy) {
		uint h = unchecked((uint)(ix * 374761393 + iy * 668265263));
		h = unchecked((h ^ (h >> 13)) * 1274126177);
		double angle = (h ^ (h >> 16)) * (2 * Math.PI / uint.MaxValue);
		return (float)(Math.Cos (angle) * dx + Math.Sin (angle) * dy);
	}

	static float Fade (float t) {
		return t * t * t * (t * (t * 6 - 15) + 10);
	}

	static float Lerp (float a, float b, float t) {
		return a + (b - a) * t;
	}
}
