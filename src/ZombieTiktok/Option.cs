/*
 * At Start the BGM and SFX child sliders are loaded from the Base volumes; SetBGM and SetSFX store
 * new values in Base and push them to the Sound on the Audio object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ZombieTiktok {
	public class Option : MonoBehaviour {
		Sound sound;

		void Awake(){
			sound = GameObject.Find ("Audio").GetComponent<Sound> ();
		}
		// Use this for initialization
		void Start () {
			Slider s;
			s = transform.FindChild ("BGM").GetComponentInChildren<Slider>();
			s.value = Base.VolBGM;
			s = transform.FindChild ("SFX").GetComponentInChildren<Slider>();
			s.value = Base.VolSFX;
		}

		public void SetBGM(float f){
			Base.VolBGM = f;
			sound.SetBGM ();
		}

		public void SetSFX(float f){
			Base.VolSFX = f;
			sound.SetSFX ();
		}

		public void ClearData(){
			PlayerPrefs.DeleteAll ();
		}

	}
}
