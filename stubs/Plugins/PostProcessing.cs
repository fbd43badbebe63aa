// Stand-in for Unity's Post Processing Stack v1 (UnityEngine.PostProcessing): the behaviour and its profile; nothing is drawn.
namespace UnityEngine.PostProcessing
{
    public class PostProcessingProfile : ScriptableObject { }

    /// <summary>Applies the profile's effects to its camera while enabled (here: keeps the profile and the enabled state).</summary>
    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;
    }
}
