/*
 * Drives the jump sequence: touching an object tagged Start, or a call to SecondEvent, shows the
 * jump button; Jump releases the diver and later hides the helicopter.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class SkydiverController : MonoBehaviour {

    public GameObject JumpButton;

    public GameObject ParachuteButton;
    public GameObject Helicopter;
    /// <summary>
    /// Assigned in Start so other scripts can call SecondEvent.
    /// </summary>
    public static SkydiverController instance;
    public GameObject SkyDiver;

	void Start () {
        instance = this;
	}
    void Update()
    {
        
    }
	
    void OnCollisionEnter(Collision other)
    {
        print("Triggered");
        if(other.gameObject.CompareTag("Start"))
        {
            JumpButton.SetActive(true);
        }
        
    }
    public void SecondEvent()
    {
        JumpButton.SetActive(true);
    }
    public void Jump()
    {
        SkyDiver.SetActive(true);
        SkyDiver.transform.parent = null;
        ParachuteButton.SetActive(true);
        JumpButton.SetActive(false);
        // HideHeli runs 4 seconds later, so the helicopter stays visible while the diver falls
        // away.
        Invoke("HideHeli", 4);
    }
    void HideHeli()
    {
        Helicopter.SetActive(false);
    }
}
