// Stand-in for the Unity engine's UI, timeline and scene modules (UnityEngine.UI, .Playables,
// .SceneManagement, .Animations), with only the members that the scripts call.
using System;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Image : Graphic
    {
        float fill = 1;

        /// <summary>Kept between 0 and 1, as the engine does.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0, 1);
        }
    }

    public class Text : Graphic { }
}

namespace UnityEngine.Playables
{
    /// <summary>A timeline stepped by hand: its time and duration; nothing is rendered.</summary>
    public class PlayableDirector : MonoBehaviour
    {
        public double time;
        /// <summary>The timeline asset's length, set by whoever builds the scene.</summary>
        public double duration;

        public void Evaluate() { }
    }
}

// The scripts name these namespaces but call nothing in them; each holds one empty type so that it exists.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace UnityEngine.Animations
{
    public static class AnimationUtility { }
}
