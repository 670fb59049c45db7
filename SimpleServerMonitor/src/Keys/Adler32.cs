using System;

namespace SimpleServerMonitor.Keys
{
    /// <summary>
    /// Use this to compute the Alder-32 check sum for given data.
    /// </summary>
    public sealed class Adler32 : CheckSum
    {
        /// <summary>
        /// Computes the Adler32 check sum for the given byte array.
        /// </summary>
        /// <param name="data">The data to compute the check sum over.</param>
        /// <returns>The Adler32 check sum for the data given.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the parameter <paramref name="data"/> is <see langword="null"/>.</exception>
        public override uint Compute(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            uint s1 = 1;
            uint s2 = 0;
            int length = data.Length;
            int index = 0;

            while (length > 0)
            {
                // 5552 is the largest block for which s2 cannot overflow 32 bits before it is
                // reduced, which is the standard zlib limit. Reducing once per block is enough.
                int k = length < 5552 ? length : 5552;
                length -= k;
                unchecked
                {
                    // A do-while is used because k is always at least 1 at this point. Empty input
                    // skips the outer loop and returns 1.
                    do
                    {
                        s1 += data[index++];
                        s2 += s1;
                    } while (--k > 0);
                }
                // 65521 is the largest prime below 65536, as Adler-32 defines.
                s1 %= 65521;
                s2 %= 65521;
            }

            // The result puts s2 in the high 16 bits and s1 in the low 16 bits. For example, the
            // bytes {1} give s1 = 2 and s2 = 2, which is 0x00020002.
            return s2 << 16 | s1;
        }
    }
}
