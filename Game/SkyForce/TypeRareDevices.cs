/*
 * Defines five colour-named device kinds, numbered 0 to 4, each stored in one byte.
 */
using UnityEngine;

namespace SkyForce
{
    public enum TypeRareDevices : byte
    {
        Green   = 0,
        Blue    = 1,
        Purple  = 2,
        Yellow  = 3,
        Red     = 4
    }
}
