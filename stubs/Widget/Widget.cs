// Stand-in for eeGames.Widget (widget stack and UITween) and VelraRio.Common's wSingleton:
// widgets are prefabs registered as "Widgets/<name>", made on first Push, shown on a stack.
using System.Collections.Generic;
using UnityEngine;
using VelraRio.Common;

namespace VelraRio.Common
{
    public class wSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if ((UnityEngine.Object)instance == null) instance = UnityEngine.Object.FindObjectOfType<T>();
                return instance;
            }
        }
    }
}

namespace eeGames.Widget
{
    public enum WidgetName { COVER, SCENESELECT, ACHIEVEMENT, SHOP, POPWIN }

    public class Widget : MonoBehaviour
    {
    }

    public class WidgetManager : wSingleton<WidgetManager>
    {
        readonly Dictionary<WidgetName, Widget> made = new Dictionary<WidgetName, Widget>();
        readonly List<Widget> stack = new List<Widget>();

        public int nowStackSize
        {
            get { stack.RemoveAll(w => w == null); return stack.Count; }
        }

        public Widget GetWidget(WidgetName name)
        {
            Widget w;
            return made.TryGetValue(name, out w) && w != null ? w : null;
        }

        public Widget GetTopWidget()
        {
            return nowStackSize == 0 ? null : stack[stack.Count - 1];
        }

        public Widget Push(WidgetName name, bool a, bool b, bool c, bool d)
        {
            Widget w = GetWidget(name);
            if (w == null)
            {
                UnityEngine.Object prefab = Resources.Load("Widgets/" + name);
                if (prefab == null)
                {
                    Debug.LogError("No widget prefab at Widgets/" + name);
                    return null;
                }
                // Made inside one build, so that it wakes (Awake, OnEnable) already on top.
                w = Host.Build(() =>
                {
                    GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab);
                    go.transform.SetParent(transform, false);
                    made[name] = go.GetComponent<Widget>();
                    stack.Add(made[name]);
                    return made[name];
                });
            }
            stack.Remove(w);
            stack.Add(w);
            w.gameObject.SetActive(true);
            return w;
        }

        public void Pop()
        {
            Widget top = GetTopWidget();
            if (top == null) return;
            stack.RemoveAt(stack.Count - 1);
            top.gameObject.SetActive(false);
        }
    }

    public class UITween : MonoBehaviour
    {
        public string tweenName;

        public static void ShowTween(string name) { Switch(name, true); }
        public static void HideTween(string name) { Switch(name, false); }
        public static void SetTweenShow(string name) { Switch(name, true); }
        public static void SetTweenHide(string name) { Switch(name, false); }

        static void Switch(string name, bool on)
        {
            foreach (UITween t in Resources.FindObjectsOfTypeAll<UITween>())
                if (t.tweenName == name) t.gameObject.SetActive(on);
        }
    }
}
