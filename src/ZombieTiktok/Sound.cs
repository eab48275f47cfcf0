/*
 * Plays music on the object's own AudioSource and effects on a second source added in Awake,
 * finding clips in a dictionary keyed by asset name. Volumes are read from Base at Start and again
 * each time SetBGM or SetSFX is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace ZombieTiktok {
	public class Sound : MonoBehaviour {
		public AudioClip[] clip;

		AudioSource audioBGM;
		AudioSource audioSnd;

		Dictionary<string, AudioClip> dicClip = new Dictionary<string, AudioClip> ();

		// Use this for initialization
		void Awake () {
			audioBGM = GetComponent<AudioSource> ();
			audioSnd = gameObject.AddComponent<AudioSource> ();

			for (int i = 0; i < clip.Length; i++) {
				// A repeated clip name makes Add throw, and a name missing at lookup throws
				// KeyNotFoundException.
				dicClip.Add (clip [i].name, clip [i]);
			}
		}

		void Start(){
			audioBGM.volume = Base.VolBGM;
			audioSnd.volume = Base.VolSFX;
		}

		public void ChangeBGM(string name, bool loop = true){
			audioBGM.clip = dicClip [name];
			audioBGM.loop = loop;
			audioBGM.Play ();
		}

		public void Click(){
			audioSnd.PlayOneShot (dicClip ["click"]);
		}
		public void PlaySnd(string name, float delay = 0){
			
			if (delay == 0) {
				audioSnd.PlayOneShot (dicClip[name]);
			} else {
				StartCoroutine(PlayDelayed(name, delay));
			}
			
		}

		IEnumerator PlayDelayed(string name, float delay){
			yield return new WaitForSeconds (delay);

			audioSnd.PlayOneShot (dicClip[name]);
		}

		public void SetBGM(){
			audioBGM.volume = Base.VolBGM;
		}

		public void SetSFX(){
			audioSnd.volume = Base.VolSFX;
		}
	}
}
