using UnityEngine;

// Instance is the T in the scene, or a new one when there is none.
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
    static T instance;

    public static T Instance {
        get {
            if (instance == null)
                instance = FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
            return instance;
        }
    }
}

// The same for the game-wide managers.
public class SingletonGame<T> : Singleton<T> where T : MonoBehaviour {
}
