/*
 * Two orders for repeated items: Random, the default 0, or Row, 1.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public enum CurvyRepeatingOrderEnum
    {
        Random,
        Row
    }
}
