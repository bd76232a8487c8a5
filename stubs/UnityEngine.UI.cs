// A plain stand-in for Unity's UI text and image: only the members that src/ calls.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        private float fill = 1f;

        public Color color;

        /// <summary>
        /// Kept within 0..1, as Unity's Image does.
        /// </summary>
        public float fillAmount
        {
            get { return this.fill; }
            set { this.fill = Math.Min(Math.Max(value, 0f), 1f); }
        }
    }
}
