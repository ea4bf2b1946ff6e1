using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
using ControlFreak2;
public class flyObject : MonoBehaviour
{
    float rotationX = 0F;
    float rotationY = 0F;
    public GameObject myCamera;
    public GameObject Parachute;
    public GameObject parachuteButton;
    private float lookSpeed=.7f;
    private float moveSpeed = 21f;
    public GameObject ObjectivePanel;
    public GameObject GameOverPanel;
    bool isLanded;
    public GameObject Loading;
    void Awake()
    {
        Time.timeScale = 1;
           
    }
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.I))
        { //PARACHUTE OPENS
            // Same gravity and animation steps as ParachuteFunc, without its button and camera
            // changes.
            Physics.gravity = new Vector3(0, -.5f, 0);
            GetComponent<Rigidbody>().isKinematic = true;
            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<Animator>().Play("open");
            Parachute.SetActive(true);
        }


        rotationX += CF2Input.GetAxis("Mouse X") * lookSpeed;
        rotationY += CF2Input.GetAxis("Mouse Y") * lookSpeed;
       
        // Pitch stays between straight up and straight down; yaw is not limited and keeps
        // accumulating.
        rotationY = Mathf.Clamp(rotationY, -90, 90);

        myCamera.transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
        // Yaw about world up is applied first, then pitch about the resulting local left axis.
        myCamera.transform.localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left);
        // At a full axis value of 1 the diver moves 21 units per second along its own forward
        // direction.
        transform.position += transform.forward * moveSpeed * CF2Input.GetAxis("Joystick Move Y") * Time.deltaTime;
        transform.position += transform.right * moveSpeed * CF2Input.GetAxis("Joystick Move X") * Time.deltaTime;

    }

    void OnTriggerEnter(Collider other)// For TRIGGERS !!
    {

        if (other.gameObject.CompareTag("Destination") )
        {
            // Read at ground contact to choose the success path; the Destination object is hidden
            // so it fires only once.
            isLanded = true;
            other.gameObject.SetActive(false);
        }
        
    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("Ground") && !isLanded)
        {

            Parachute.SetActive(false);
            GetComponent<Animator>().Play("hard_landing");
            // Gravity is a global setting, so it must be restored to normal after the parachute
            // lowered it.
            Physics.gravity = new Vector3(0, -9.8f, 0);
            StartCoroutine(GameOver());

        }
        else if (other.gameObject.CompareTag("Ground") && isLanded)
        {

            Parachute.SetActive(false);
            GetComponent<Animator>().Play("hard_landing");
            Physics.gravity = new Vector3(0, -9.8f, 0);
            StartCoroutine(EnableObjective());

        }

    }



    IEnumerator EnableObjective()
    {
        yield return new WaitForSeconds(2);
        ObjectivePanel.SetActive(true);
    }
    public void StartMission()
    {
        SceneManager.LoadScene("GamePlay");
        Loading.SetActive(true);
    }
    IEnumerator GameOver()
    {
        yield return new WaitForSeconds(2);
        GameOverPanel.SetActive(true);
        AdsController.Instance.ShowRewardedVideAd();
    }
    public void ParachuteFunc()
    {
        Physics.gravity = new Vector3(0, -.5f, 0);
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<Rigidbody>().isKinematic = false;
        GetComponent<Animator>().Play("open");
        Parachute.SetActive(true);
        parachuteButton.SetActive(false);
        // Disabling SmoothFollow keeps it from overwriting the fixed camera pose set next.
        myCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = false;
        myCamera.transform.localPosition = new Vector3(3.00f, 17f, -31f);
        myCamera.transform.localRotation = Quaternion.Euler(15.4f, 0.4f, -2.26f);
    }
    public void Restart()
    {
        SceneManager.LoadScene("SkyDIverOrignal");
        AdsController.Instance.ShowInterstitialAd();
    }
    public void HOme()
    {
        SceneManager.LoadScene("MainMenu");
        AdsController.Instance.ShowVideoAd();
    }
}
