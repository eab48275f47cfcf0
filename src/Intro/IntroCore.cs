/*
 * After one fixed step and the frame's end, this waits delay seconds twice, then loads the next
 * scene by build index; with the default delay the total wait is two seconds.
 */
using UnityEngine;
using System.Collections;

namespace Intro
{
	public class IntroCore : MonoBehaviour
	{
		public float delay = 1.0f;

		private void Awake()
		{

		}

		private void Start()
		{
			StartCoroutine(StartIntro());
		}

		IEnumerator StartIntro(){
			yield return new WaitForFixedUpdate ();
			yield return new WaitForEndOfFrame(); 
			yield return new WaitForSeconds (delay);
			StartCoroutine (GoLobby ());
		}

		IEnumerator GoLobby(){
			yield return new WaitForSeconds (delay);

			Application.LoadLevel (Application.loadedLevel + 1);
		}

	}
}
