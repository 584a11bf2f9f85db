// Stand-in for Unity's post-processing stack (UnityEngine.PostProcessing): a behaviour with a
// profile whose bloom and vignette models hold the settings written into them. Nothing is drawn.
namespace UnityEngine.PostProcessing
{
    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;
    }

    public class PostProcessingProfile
    {
        public BloomModel bloom = new BloomModel();
        public VignetteModel vignette = new VignetteModel();
    }

    public class BloomModel
    {
        public Settings settings { get; set; }

        public struct BloomSettings
        {
            public float intensity, threshold, softKnee, radius;
        }

        public struct Settings
        {
            public BloomSettings bloom;
        }
    }

    public class VignetteModel
    {
        public Settings settings { get; set; }

        public struct Settings
        {
            public float intensity, smoothness, roundness;
            public Vector2 center;
            public Color color;
        }
    }
}
