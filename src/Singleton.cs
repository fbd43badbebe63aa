/*
 * Keeps the first awakened component of type T in _instance; later ones never replace it.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour{

    public static T _instance;

    // Use this for initialization
    public void Awake () {
        if (_instance == null)
            _instance = this as T;
    }
}
