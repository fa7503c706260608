// Stand-in for DOTween, not DOTween itself: CanvasGroup.DOFade as a coroutine that moves alpha each
// frame and ends exactly on the end value.
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static void DOFade(this CanvasGroup target, float endValue, float duration)
        {
            Engine.Run(Fade(target, target.alpha, endValue, duration));
        }

        static IEnumerator Fade(CanvasGroup target, float from, float to, float duration)
        {
            for (float elapsed = 0; elapsed < duration; elapsed += Time.deltaTime)
            {
                target.alpha = Mathf.Lerp(from, to, elapsed / duration);
                yield return null;
            }
            target.alpha = to;
        }
    }
}
