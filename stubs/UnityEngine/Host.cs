// Stand-in, not Unity: the host's side of the engine, for the example and the tests. It keeps the live
// objects and runs frames: Start, Update, coroutines, then destroys and scene loads.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroying = new List<GameObject>();
        internal static int frame;

        // Takes a hierarchy that the host built out of the scene: it never comes alive, its copies do.
        public static void Prefab(GameObject root)
        {
            objects.Remove(root);
            foreach (Transform child in root.transform)
            {
                Prefab(child.gameObject);
            }
        }

        public static void RunFrame(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour behaviour in live)
            {
                if (!behaviour.started && Running(behaviour))
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in live)
            {
                if (behaviour.started && Running(behaviour))
                {
                    behaviour.Call("Update");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.StepCoroutines();
            }
            while (destroying.Count > 0)
            {
                GameObject go = destroying[0];
                destroying.RemoveAt(0);
                DestroyNow(go);
            }
            Input.leftButtonDown = false;
            if (SceneManager.pending >= 0)
            {
                Load();
            }
        }

        // Every live object goes, then the scene is built and comes alive.
        static void Load()
        {
            int index = SceneManager.pending;
            SceneManager.pending = -1;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            SceneManager.builders[index]();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                // Every behaviour is awoken here, also those on inactive objects, while Unity
                // awakes only behaviours whose object is active in the hierarchy.
                behaviour.Awaken();
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            foreach (Component c in go.components)
            {
                MonoBehaviour behaviour = c as MonoBehaviour;
                if (behaviour != null)
                {
                    // OnDestroy is called here on every script, while Unity calls it only on
                    // objects that have been active.
                    behaviour.Call("OnDestroy");
                    behaviour.StopAllCoroutines();
                }
                c.destroyed = true;
            }
            go.transform.parent = null;
            go.destroyed = true;
            objects.Remove(go);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
        }

        static bool Running(MonoBehaviour behaviour)
        {
            return behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
        }
    }
}
