/*
 * Copies the same GameObject's Slider value into text at Start and on each UpdateText call.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderText : MonoBehaviour {

	public Text text;

	Slider slider;
	// Use this for initialization
	void Start () {
		slider = GetComponent<Slider> ();
		text.text = slider.value.ToString ();
	}
	
	public void UpdateText () {
		text.text = slider.value.ToString ();
	}
}
