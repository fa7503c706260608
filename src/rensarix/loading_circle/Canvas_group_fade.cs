/*
 * Provides static coroutines that animate a GameObject's CanvasGroup alpha over fade_time seconds.
 * Because they are static, a caller runs them with StartCoroutine on any MonoBehaviour. fade goes
 * between arbitrary values, activating the object when the target is exactly 1 and deactivating it
 * when the target is exactly 0. show and hide are fixed 0 to 1 and 1 to 0 versions, and hide can
 * also destroy the object. Each one requires the object to carry a CanvasGroup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace rensarix.loading_circle
{
    public class Canvas_group_fade : MonoBehaviour
    {
        /// <summary>
        /// Shared by every call, so changing it alters the duration of all fades at once.
        /// </summary>
        public static float fade_time = 0.31415926f;

        public static IEnumerator fade(GameObject obj, float from, float to)
        {
            // Only an exact target of 1 activates the object, so a partial fade such as 0 to 0.5
            // on an inactive object stays invisible.
            if (to == 1)
            {
                obj.SetActive(true);
            }
            CanvasGroup canvas_group = obj.GetComponent<CanvasGroup>();

            float duration = fade_time;
            float elapsedTime = 0;

            // Mathf.Lerp clamps its third argument, so the overshoot on the last frame is
            // harmless: with 0.1 second frames, elapsed reaches 0.4 and the ratio of about 1.27
            // yields the target.
            while (elapsedTime <= duration)
            {
                elapsedTime += Time.deltaTime;
                canvas_group.alpha = Mathf.Lerp(from, to, elapsedTime / duration);
                yield return null;
            }
            // Writes the exact end value in case the last frame's ratio fell short.
            canvas_group.alpha = to;
            if (to == 0)
            {
                obj.SetActive(false);
            }
        }
        public static IEnumerator show(GameObject obj)
        {
            float from = 0;
            float to = 1;
            // Activated before the first frame so the rising alpha is visible.
            obj.SetActive(true);
            CanvasGroup canvas_group = obj.GetComponent<CanvasGroup>();

            float duration = fade_time;
            float elapsedTime = 0;

            while (elapsedTime <= duration)
            {
                elapsedTime += Time.deltaTime;
                canvas_group.alpha = Mathf.Lerp(from, to, elapsedTime / duration);
                yield return null;
            }
            canvas_group.alpha = to;
        }
        public static IEnumerator hide(GameObject obj, bool is_destroy = false)
        {
            float from = 1;
            float to = 0;
            CanvasGroup canvas_group = obj.GetComponent<CanvasGroup>();

            float duration = fade_time;
            float elapsedTime = 0;

            while (elapsedTime <= duration)
            {
                elapsedTime += Time.deltaTime;
                canvas_group.alpha = Mathf.Lerp(from, to, elapsedTime / duration);
                yield return null;
            }
            canvas_group.alpha = to;
            // The object is deactivated before the optional Destroy, so it disappears in the same
            // frame the fade ends.
            obj.SetActive(false);
            if (is_destroy)
            {
                Destroy(obj);
            }
        }
    }
}
