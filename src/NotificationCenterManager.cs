/*
 * Passes named notifications to the actions registered under that name through one process-wide
 * instance, so all controls that register for "Localize" run when it is posted.
 */
using System;
using System.Collections.Generic;

namespace NotificationCenter
{
    /// <summary>
    /// Hands a named notification to every observer registered for that name.
    /// </summary>
    public class NotificationCenterManager
    {
        private static readonly NotificationCenterManager instance = new NotificationCenterManager();

        private readonly Dictionary<string, List<Action>> observers = new Dictionary<string, List<Action>>();

        public static NotificationCenterManager Instance
        {
            get { return instance; }
        }

        public void AddObserver(Action observer, string name)
        {
            List<Action> list;
            if (!observers.TryGetValue(name, out list))
            {
                list = new List<Action>();
                observers[name] = list;
            }
            list.Add(observer);
        }

        public void PostNotification(string name)
        {
            List<Action> list;
            if (observers.TryGetValue(name, out list))
            {
                // Observers run synchronously in registration order, and one added twice runs
                // twice. The ToArray copy lets an observer register others without breaking this
                // loop; those new observers run from the next post onward.
                foreach (Action observer in list.ToArray())
                {
                    observer();
                }
            }
        }
    }
}
