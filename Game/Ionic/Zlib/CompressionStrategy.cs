namespace Ionic.Zlib
{
    /// <summary>
    /// Describes the strategy used by the compression algorithm.
    /// </summary>
    public enum CompressionStrategy
    {
        /// <summary>
        /// The default strategy. It's suitable for general purpose input.
        /// </summary>
        Default = 0,
        
        /// <summary>
        /// The <c>Filtered</c> strategy is intended to be used for data
        /// produced by a filter (or predictor). Filtered data consists mostly
        /// of small values with a somewhat random distribution.  In this
        /// case, the compression algorithm is tuned to compress them better.
        /// </summary>
        Filtered = 1,

        /// <summary>
        /// Using <c>HuffmanOnly</c> will force the compressor to do Huffman
        /// encoding only, with no string matching.
        /// </summary>
        HuffmanOnly = 2,
    }
}
