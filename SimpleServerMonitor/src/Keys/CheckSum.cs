namespace SimpleServerMonitor.Keys
{
    /// <summary>
    /// An abstract class to base check sum algorithms on.
    /// </summary>
    public abstract class CheckSum
    {
        /// <summary>
        /// Computes the check sum based on given data.
        /// </summary>
        /// <param name="data">The data to compute the check sum over.</param>
        public abstract uint Compute(byte[] data);
    }
}
