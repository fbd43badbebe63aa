/*
 * Lets spline metadata be interpolated toward another item b by factor f. The untyped form returns
 * object, so value types come back boxed. The generic form adds a result typed as U.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// For metadata whose value can be interpolated
    /// </summary>
    public interface ICurvyInterpolatableMetadata : ICurvyMetadata
    {
        object Value { get; }
        object InterpolateObject(ICurvyMetadata b, float f);
    }

    /// <summary>
    /// For metadata with a typed interpolated value
    /// </summary>
    /// <typeparam name="U"></typeparam>
    public interface ICurvyInterpolatableMetadata<U> : ICurvyInterpolatableMetadata, ICurvyMetadata
    {
        U Interpolate(ICurvyMetadata b, float f);
    }
}
