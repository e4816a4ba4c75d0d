namespace Ionic.Zlib
{
    internal enum BlockState
    {
        /// <summary>
        /// NeedMore is 0, so a fresh state means the block isn't done.
        /// </summary>
        NeedMore = 0,   // block not completed, need more input or more output
        BlockDone,      // block flush performed
        FinishStarted,  // finish started, need only more output at next deflate
        FinishDone      // finish done, accept no more input or output
    };
}
