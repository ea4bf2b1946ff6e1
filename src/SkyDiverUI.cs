using UnityEngine;
using UnityEngine.UI;
public class SkyDiverUI : MonoBehaviour {
    public Slider gravitySlider;
	// Use this for initialization
	void Start () {
        gravitySlider.onValueChanged.AddListener((float a) => {
            ControlGravity();
        });
        
	}

    void ControlGravity()
    {

        // Negated so the slider value acts as a downward magnitude; 0 gives no gravity.
        Physics.gravity = new Vector3(0, -gravitySlider.value, 0);
    }


	// Update is called once per frame
	void Update () {
		
	}
}
