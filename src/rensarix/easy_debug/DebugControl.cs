/*
 * Collects on-screen debug lines. Awake publishes the component through the static Instance.
 * AddOneDebug appends each line as a new child GameObject with a Text, so the lines keep the order
 * in which they were added.
 */
using UnityEngine;
using UnityEngine.UI;

namespace rensarix.easy_debug
{
    public class DebugControl : MonoBehaviour
    {
        /// <summary>
        /// Set by the most recent DebugControl to wake, and null before any has.
        /// </summary>
        public static DebugControl Instance;

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Adds one Text line under this object.
        /// </summary>
        public void AddOneDebug(string text, ColorType type, int size)
        {
            GameObject line = new GameObject("DebugLine");
            line.transform.SetParent(transform);
            Text line_text = line.AddComponent<Text>();
            line_text.text = text;
            line_text.fontSize = size;
            // Error gives red, warn gives yellow, and any other type gives white.
            line_text.color = type == ColorType.error ? Color.red : type == ColorType.warn ? Color.yellow : Color.white;
        }
    }
}
