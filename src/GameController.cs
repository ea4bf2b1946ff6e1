/*
 * Keeps the last-awakened controller in a static field, and hides, shows or moves the player
 * object it is given.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController instance;
    public GameObject player;

    void Awake()
    {
        instance = this;
    }

    public void HidePlayer()
    {
        player.SetActive(false);
    }

    public void ShowPlayer()
    {
        player.SetActive(true);
    }

    public void ChangePosition(Transform target)
    {
        player.transform.position = target.position;
    }
}
