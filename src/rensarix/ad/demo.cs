/*
 * The button handler replaces any earlier subscribers on the shared ad controller with this
 * object's three handlers and then requests an ad. Each handler only logs its outcome to the debug
 * console.
 */
using UnityEngine;

namespace rensarix.ad
{
    public class demo : MonoBehaviour
    {
        public void on_show_ad_btn_click()
        {
			Ad_control.instance.remove_all_self_event(); //clear all self event
			// Clearing first keeps repeated clicks from stacking handlers, so each ad result is
			// logged once.
			Ad_control.instance.completed_event += completed_event;
			Ad_control.instance.skipped_event += skipped_event;
			Ad_control.instance.failed_event += failed_event;
            Ad_control.instance.show_ad();
        }

        public void completed_event()
        {
            easy_debug.DebugControl.Instance.AddOneDebug("demo>>>>>>>>>>Video completed Offer a reward to the player", easy_debug.ColorType.normal, 24);
        }
        public void skipped_event()
        {
            easy_debug.DebugControl.Instance.AddOneDebug("demo>>>>>>>>>>Video was skipped Do not reward the player", easy_debug.ColorType.normal, 24);
        }

        public void failed_event()
        {
            easy_debug.DebugControl.Instance.AddOneDebug("demo>>>>>>>>>>Video failed to show", easy_debug.ColorType.normal, 24);
        }
    }
}
