// Stand-in for Unity's UI (UnityEngine.UI), which can't be had here: the state of the widgets that
// the game's scripts set and the example prints. Taps are delivered by the host.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        float fill = 1;

        /// <summary>
        /// Kept between 0 and 1, as in Unity.
        /// </summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0, 1); }
        }
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
