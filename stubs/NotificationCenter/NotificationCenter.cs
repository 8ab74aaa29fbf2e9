// Stand-in for the Unify wiki NotificationCenter: posts reach, by SendMessage with the
// notification, each observer of that name still alive.
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
    public class Notification
    {
        public Component sender;
        public string name;
    }

    static NotificationCenter center;
    readonly Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public static NotificationCenter DefaultCenter
    {
        get { return center ?? (center = new NotificationCenter()); }
    }

    public void AddObserver(Component observer, string name)
    {
        List<Component> list;
        if (!observers.TryGetValue(name, out list)) observers[name] = list = new List<Component>();
        if (!list.Exists(o => ReferenceEquals(o, observer))) list.Add(observer);
    }

    public void PostNotification(Component sender, string name)
    {
        List<Component> list;
        if (!observers.TryGetValue(name, out list)) return;
        list.RemoveAll(o => o == null);
        Notification note = new Notification { sender = sender, name = name };
        foreach (Component o in list.ToArray())
            if (o != null) o.SendMessage(name, note);
    }
}
