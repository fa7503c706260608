/*
 * Shows and hides a spinner through static calls. Awake stores the component in a static field,
 * and waiting and wait_over start Canvas_group_fade.fade on circle from 0 to 1 and from 1 to 0 as
 * coroutines of that instance.
 */
using UnityEngine;

namespace rensarix.loading_circle
{
    public class Loading_circle : MonoBehaviour
    {
        public GameObject circle;// the spinner, with a CanvasGroup
        private static Loading_circle instance;

        void Awake()
        {
            instance = this;
        }

        public static void waiting()
        {
            instance.StartCoroutine(Canvas_group_fade.fade(instance.circle, 0, 1));
        }

        public static void wait_over()
        {
            instance.StartCoroutine(Canvas_group_fade.fade(instance.circle, 1, 0));
        }
    }
}
