// Stand-in for Unity's Post Processing Stack v1 (UnityEngine.PostProcessing): the behaviour; nothing is drawn.
namespace UnityEngine.PostProcessing
{
    /// <summary>Applies the profile's effects to its camera while enabled (here: keeps the enabled state).</summary>
    public class PostProcessingBehaviour : MonoBehaviour { }
}
