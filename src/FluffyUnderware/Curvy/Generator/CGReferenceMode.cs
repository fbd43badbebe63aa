using UnityEngine;

namespace FluffyUnderware.Curvy.Generator
{
    /// <summary>
    /// Online Help: http://www.fluffyunderware.com/Curvy/Generator/help/classCGReferenceMode
    /// </summary>
    public enum CGReferenceMode
    {
        /// <summary>
        /// Module references are seen relative to the source
        /// </summary>
        Source,
        /// <summary>
        /// Module references are seen in the local context
        /// </summary>
        Self
    }
}
