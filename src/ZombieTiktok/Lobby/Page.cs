/*
 * Lobby page that shows itself and hides its _PREV page on Go, reverses that on Back, and fires
 * the OnGo/OnBack delegates LobbyCore assigns; Escape goes Back, or on the start page opens the
 * quit menu.
 */
using UnityEngine;

namespace ZombieTiktok.Lobby
{
	public class Page : MonoBehaviour
	{
		private LobbyCore core;
		public Page _PREV;
		private GameObject PREV;
		public bool isSTART;

		public delegate void DelegatePage();
		/// <summary>
		/// Defaults are empty delegates, so Go and Back can invoke them without a null check.
		/// </summary>
		public DelegatePage OnGo = delegate { };
		public DelegatePage OnBack = delegate { };

		void Awake ()
		{
			core = GameObject.Find("Manager").GetComponent<LobbyCore>();

			if(_PREV != null)
				PREV = _PREV.gameObject;	
		}

		void Start ()
		{
			if(isSTART)
				gameObject.SetActive(true);
			else
				gameObject.SetActive(false);
		}

		void Update ()
		{
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				if(isSTART)
				{
					core.MenuQuit();
				}
				else
				{
					Back();
				}
			}
		}

		public void Go()
		{
			core.sound.PlaySnd("click");
			gameObject.SetActive(true);
			if(PREV != null)
				PREV.SetActive(false);			
			OnGo();
		}

		public void Back()
		{
			core.sound.PlaySnd("click");
			gameObject.SetActive(false);
			if(PREV != null)
				PREV.SetActive(true);			
			OnBack();
		}
	}
}
