// Stand-in for Curvy's metadata and generator base types (namespaces FluffyUnderware.Curvy and .Generator)
// that src/ names in its interfaces but does not hold; src/ calls none of their members.
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    /// <summary>Metadata attached to a spline's control points.</summary>
    public interface ICurvyMetadata { }
}

namespace FluffyUnderware.Curvy.Generator
{
    /// <summary>Data passed between generator modules.</summary>
    public class CGData { }

    /// <summary>A generator module: a component of a Curvy Generator.</summary>
    public abstract class CGModule : MonoBehaviour { }

    /// <summary>A module's input and output slots.</summary>
    public class CGModuleInputSlot { }
    public class CGModuleOutputSlot { }

    /// <summary>Additional parameters of a data request.</summary>
    public abstract class CGDataRequestParameter { }
}
