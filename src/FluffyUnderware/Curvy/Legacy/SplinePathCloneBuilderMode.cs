/*
 * Two clone-building modes: clone items one by one, or as a group.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy.Legacy
{
    public enum SplinePathCloneBuilderMode
    {
        CloneIndividual,
        CloneGroup
    }
}
