using UnityEngine;

namespace Assets.DRASAVEL._Script._Dal
{
    public static class GeneralInterface
    {
        /// <summary>
        /// Deactivates the object at once, without a fade.
        /// </summary>
        public static void hide_active(GameObject obj)
        {
            obj.SetActive(false);
        }
    }
}
