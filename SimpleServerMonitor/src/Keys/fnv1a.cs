using System;
using System.Linq;

namespace SimpleServerMonitor.Keys {
	/// <summary>
	/// Abstract class for hashing algorithms.
	/// </summary>
	public abstract class Hash {
		/// <summary>
		/// When implemented in a derived class, computes a 32 bit hash from the
		/// specified data source.
		/// </summary>
		/// <param name="data">Raw data to be hashed.</param>
		/// <returns>Hash computed from the supplied data.</returns>
		public abstract uint Compute(byte[] data);
	}

	/// <summary>
	/// Implements the Fowler-Noll-Vo 1a hashing algorithm.
	/// </summary>
	public sealed class Fnv1a : Hash {
		/// <summary>
		/// Calculates the hash of the given data.
		/// </summary>
		/// <param name="data">Source data.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">data is <c>null</c>.</exception>
		public override uint Compute(byte[] data) {
			if (data == null) {
				throw new ArgumentNullException("data");
			}
			// 2166136261 is the standard 32-bit FNV offset basis; empty input returns it
			// unchanged.
			uint hash = 2166136261;
			for (int index = 0; index < data.Length; ++index) {
				hash ^= data[index];
				// The shifts add up to multiplying by the 32-bit FNV prime 16777619 (1 + 2 + 16 +
				// 128 + 256 + 2^24), wrapping mod 2^32 in the default unchecked context.
				hash += (hash << 1) + (hash << 4) + (hash << 7) + (hash << 8) +
			        (hash << 24);
			}
			return hash;
		}
	}
}
