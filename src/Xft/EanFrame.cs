/*
 * A frame rectangle stored as four ushort fields, so each value stays within 0 to 65535.
 */
using UnityEngine;

namespace Xft
{
    public struct EanFrame
    {
        public ushort X;
        public ushort Y;
        public ushort Width;
        public ushort Height;
    }   
}
