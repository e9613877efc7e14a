/*
 * Stores a scene name on an object that is required to carry a Button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class validCert : MonoBehaviour
{
    public string sceneName;
}
