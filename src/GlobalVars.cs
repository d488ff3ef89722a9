/*
 * Holds XY_DIVIDER, an integer constant shared across the program.
 */
using System;

namespace CyroTo
{
    public static class GlobalVars
    {
        public const Int32 XY_DIVIDER = 1000000;
    }
}
