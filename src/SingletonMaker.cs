/*
 * Keeps the first instance alive across scene loads and destroys the GameObject of any later
 * duplicate in Awake.
 */
using UnityEngine;

public class SingletonMaker : MonoBehaviour
{
    static SingletonMaker instance;

    void Awake()
    {  
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
