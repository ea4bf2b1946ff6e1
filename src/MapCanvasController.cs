/*
 * Publishes its last-awakened instance statically, alongside a settable player transform.
 */
using UnityEngine;

public class MapCanvasController : MonoBehaviour
{
    public static MapCanvasController Instance;
    public Transform playerTransform;

    void Awake()
    {
        Instance = this;
    }
}
