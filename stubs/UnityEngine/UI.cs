// Unity 界面部分的替代品（不是 Unity）：只有脚本调用的成员。
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }
}

namespace UnityEngine.EventSystems
{
    // 界面点击直接调用按钮的处理方法，所以指针从不落在界面上
    public class EventSystem
    {
        /// <summary>
        /// Unity sets current from the active EventSystem component; this stub builds one instance
        /// up front, so it is never null.
        /// </summary>
        public static EventSystem current = new EventSystem();
        public bool IsPointerOverGameObject() => false;
    }
}
