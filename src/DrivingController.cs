/*
 * Lets the player enter and leave a car with the "Lean Right" button. Pressing it inside the car's
 * trigger enables the car controller, hides the player, points the camera and map at the car and
 * disables the trigger. Four seconds later, Update starts watching for the same button to exit,
 * which reverses these steps and re-enables the trigger after another four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;

public class DrivingController : MonoBehaviour
{
   private bool isEntered;
   public GameObject rccCamera;
   private void Start()
   {
      isEntered = false;
   }

   private void Update()
   {
      if (isEntered)
      {
         if (CF2Input.GetButton("Lean Right") == true)
            StartCoroutine(DisableDrivingControls());
      }
   }

   private void OnTriggerStay(Collider other)
   {
      if (other.gameObject.CompareTag("Player") && CF2Input.GetButton("Lean Right") == true)
      {
         gameObject.GetComponent<RCC_CarControllerV3>().enabled = true;
         GameController.instance.HidePlayer();
         rccCamera.SetActive(true);
         rccCamera.GetComponent<RCC_Camera>().playerCar = transform;
         MapCanvasController.Instance.playerTransform = transform;
         StartCoroutine(SetEnteredLater());
         GetComponent<SphereCollider>().enabled = false;
         print("Entered");
      }
   }

   IEnumerator SetEnteredLater()
   {
      // GetButton reports a held button, so without this delay the press that entered the car
      // would exit it at once.
      yield return new WaitForSeconds(4f);
      isEntered = true;
   }
   IEnumerator DisableDrivingControls()
   {
      
      isEntered = false;
      GetComponent<RCC_CarControllerV3>().enabled = false;
      GameController.instance.ChangePosition(transform);
      rccCamera.SetActive(false);
      GameController.instance.ShowPlayer();
      // Re-enabling the trigger immediately would let the still-held button re-enter the car.
      yield return new WaitForSeconds(4f);
      GetComponent<SphereCollider>().enabled = true;
   }
}
