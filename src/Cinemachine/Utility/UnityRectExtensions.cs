/*
 * Grows or shrinks a rectangle about its centre by moving each side outward by delta.
 */
using UnityEngine;

namespace Cinemachine.Utility
{
    /// <summary>
    /// Extensions methods for Unity rect
    /// </summary>
    public static class UnityRectExtensions
    {
        /// <summary>
        /// Return an inflated rectangle.
        /// </summary>
        /// <param name="r">The instance reference of this rectangle</param>
        /// <param name="delta">The amount to add or subtract to the 
        /// respective boundaries</param>
        /// <returns>A new inflated rectangle.</returns>
        public static Rect Inflated(this Rect r, Vector2 delta)
        {
            // Each edge moves by delta, so the size grows by twice delta: (0,0,10,4) inflated by
            // (1,2) becomes (-1,-2,12,8). A negative delta shrinks the rectangle.
            return new Rect(
                r.xMin - delta.x, r.yMin - delta.y,
                r.width + delta.x * 2, r.height + delta.y * 2);
        }
    }
}
