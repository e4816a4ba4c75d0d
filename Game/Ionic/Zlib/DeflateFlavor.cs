namespace Ionic.Zlib
{
    // DEFLATE algorithm type flavors
    internal enum DeflateFlavor
    {
        /// <summary>
        /// Store is 0, Fast 1 and Slow 2; internal to this assembly.
        /// </summary>
        Store,
        Fast,
        Slow
    };
}
