/*
 * Feeds the debug console from inspector settings, using the chosen color type and size for every
 * line. Start adds every entry of strs, and the button handlers add the clicked object's name or
 * the first string.
 */
using UnityEngine;

namespace rensarix.easy_debug{
    public class Test : MonoBehaviour{
        public int size;
        public ColorType type;
        public string[] strs;

        void Start(){
            foreach (string s in strs)
            {
                DebugControl.Instance.AddOneDebug(s, type,size); // 调用 DebugControl 添加一条Debug
            }
        }

        void Update(){
        }

        public void OnClickBtn(){
            // The currently selected UI object is the button that was just clicked, so its name is
            // logged.
            DebugControl.Instance.AddOneDebug(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name, type, size);
        }


        public void OnAddStrClick(){
            // Needs strs to hold at least one entry.
            DebugControl.Instance.AddOneDebug(strs[0], type,size);
        }

    }
}
