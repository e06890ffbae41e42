/*
 * Gives each component type T one shared instance. Instance finds an existing one or creates a
 * hidden GameObject to hold it. Awake keeps the first copy alive across scene loads and destroys
 * later duplicates.
 */
using UnityEngine;

public class SingeltonBase<T> : MonoBehaviour where T : Component
{

    private static T _instance;
    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(T)) as T;
                if (_instance == null)
                {
                    // HideAndDontSave keeps the created object out of the hierarchy and out of
                    // saved scenes.
                    _instance = new GameObject()
                    {
                        hideFlags = HideFlags.HideAndDontSave
                    }.AddComponent(typeof(T)) as T;
                }
            }
            return _instance;
        }
    }

    public virtual void Awake()
    {

        DontDestroyOnLoad(gameObject);
        if (_instance == null)
        {
            _instance = this as T;
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }
    }
}
