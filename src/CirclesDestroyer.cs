/*
 * Each time this component is enabled, it tells the linked CirclesAdder to remove all the circles
 * it has added.
 */
using UnityEngine;

public class CirclesDestroyer : MonoBehaviour
{
    [SerializeField]
    public CirclesAdder
        circlesAdder = default;

    private void OnEnable()
    {
        circlesAdder.DestroyAllCircles();
    }

}
