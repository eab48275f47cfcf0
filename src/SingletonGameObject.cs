/*
 * Lazily creates one component of type T on a new GameObject named with an underscore plus T's
 * name, holding it only weakly, so once the stored target compares null the next read builds
 * another.
 */
using System;
using UnityEngine;

public class SingletonGameObject<T> : MonoBehaviour where T : MonoBehaviour {
    static bool quit;
    
    static WeakReference<T> _instance = null;

    void OnApplicationQuit() {
        quit = true;
    }
   
    public static bool HasInstance() {
        if (_instance == null || _instance.Target == null) {
            return false;
        }
        return true;
    }
    
    public static T instance {
        get {
            // quit is set by OnApplicationQuit, after which reads return null instead of creating
            // objects during shutdown.
            if (quit) {
                return null;
            }
            if (_instance != null && _instance.Target != null) {
                return _instance.Target;
            }
      
            var go = new GameObject();
            go.name = "_" + typeof(T).Name;
            T inst = go.AddComponent(typeof(T)) as T;
            _instance = new WeakReference<T>(inst);
            return inst;
        }
    }
}
