namespace Ionic.Zlib
{
    /// <summary>
    /// An enum for the flavor of the stream.
    /// </summary>
    internal enum ZlibStreamFlavor
    {
        /// <summary>
        /// Values run 1950 to 1952; default(ZlibStreamFlavor) is 0, which matches no named flavor.
        /// </summary>
        ZLIB = 1950,
        DEFLATE = 1951,
        GZIP = 1952,
    }
}
