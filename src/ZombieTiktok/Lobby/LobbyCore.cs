/*
 * Builds the lobby: Awake sets up stage buttons, tutorial pages, the option panel and the version
 * label, and Start unlocks stages up to Base.LastStage. UI events then drive it: Press slides the
 * menu tweens between two views, GoPlay stores a stage in Base.curStage and loads the next scene
 * in build order, and the Page delegates swap music or close a tutorial.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

namespace ZombieTiktok.Lobby
{
	public class LobbyCore : MonoBehaviour
	{
		public GameObject ITEM;
		public GameObject grid;
		private GameObject menuQuit;

		private GameObject[] tutorials;
		public DOTweenAnimation[] tween;
		public GameObject option;
		private int curTutor;

		private List<GameObject> listStage = new List<GameObject>();
		private int[] STAGE_TUTORIAL = new int[]{1,5,10,45};
		private bool isMain = true;

		public Sound sound
		{ get; set; }


		private void Awake()
		{
			Base.Init();
			sound = GameObject.Find("Audio").GetComponent<Sound>();

			var canvas = GameObject.Find("Canvas").transform;
			menuQuit = canvas.FindChild("Quit").gameObject;
			var pageStage = canvas.FindChild("Page Stage").gameObject;
			var panelTutor = GameObject.Find("Panel Tutorial");
			var pageMain = panelTutor.transform.FindChild("Page Main").GetComponent<Page>();
			var pageTutor = panelTutor.transform.FindChild("Page Tutorials").GetComponent<Page>();

			pageStage.SetActive(true);
			pageMain.gameObject.SetActive(true);
			pageTutor.gameObject.SetActive(true);

			// Stage List
			listStage.Add(ITEM);
			// ITEM is stage 1 at list index 0, and clones for stages 2..MaxStage go under the same
			// parent, so listStage[k] is stage k+1.
			for(int i=2; i<=Base.MaxStage; i++)
			{
				Transform item = Instantiate(ITEM).transform;
				item.SetParent(ITEM.transform.parent);
				item.localScale = ITEM.transform.localScale;
				item.name = i.ToString();
				item.GetComponentInChildren<Text>().text = item.name;
				listStage.Add(item.gameObject);
			}

			tutorials = new GameObject[5];
			for(int i=0; i<5; i++)
			{
				tutorials[i] = pageTutor.transform.FindChild((i+1).ToString()).gameObject;
			}

			// Delegate
			pageMain.OnGo = OnTutor;
			pageMain.OnBack = OnBackTutor;
			pageTutor.OnBack = OnBackTutors;

			// Option
			Transform opt = Instantiate(option).transform;
			opt.SetParent(GameObject.Find("Canvas").transform);
			opt.localScale = new Vector3(1f, 1f, 1f);
			opt.gameObject.SetActive(false);
			// The field now points at the scene instance instead of the prefab, so OpenOption
			// shows the copy.
			option = opt.gameObject;


			// Version
			GameObject.Find("Version").GetComponent<Text>().text = "v"+Application.version;
		}

		private void Start()
		{
			SetStageList();
		}

		private void SetStageList()
		{
			// With LastStage 3, entries 0 to 2 lose their lock, opening stages 1 to 3.
			for(int i=0; i<Base.LastStage; i++)
			{
				listStage[i].transform.FindChild("Lock").gameObject.SetActive(false);
			}
		}

		public void Press()
		{
			// isMain flips after each press, so presses alternate between playing forward and
			// backward.
			if(isMain)
			{
				for(int i=0; i<tween.Length; i++)
				{
					tween[i].DOPlayForward();
				}
			}
			else
			{
				for(int i=0; i<tween.Length; i++)
				{
					tween[i].DOPlayBackwards();
				}
			}
			isMain = !isMain;
			sound.PlaySnd("lobby");
		}

		public void GoPlay()
		{
			sound.PlaySnd("click");
			Base.curStage = Base.LastStage;
			Application.LoadLevel(Application.loadedLevel+1);
		}

		/// <summary>
		/// The stage is the button's sibling index plus one, so the child at index 0 is stage 1; a
		/// null argument keeps the current Base.curStage.
		/// </summary>
		public void GoPlay(Transform t)
		{
			sound.PlaySnd("click");
			if(t != null)
				Base.curStage = t.GetSiblingIndex()+1;
			Application.LoadLevel(Application.loadedLevel+1);
		}

		public void SelTutor(Transform _transform)
		{
			// The sibling index picks the tutorial and is kept so OnBackTutors hides the same one.
			curTutor = _transform.GetSiblingIndex();
			tutorials[curTutor].SetActive(true);
		}

		void OnTutor()
		{
			sound.ChangeBGM("bgm_tutorial", true);
		}
		
		void OnBackTutor()
		{
			sound.ChangeBGM("bgm_lobby", true);
		}

		void OnBackTutors()
		{
			tutorials[curTutor].SetActive(false);
		}

		public void MenuQuit()
		{
			sound.PlaySnd("click");
			menuQuit.SetActive(true);
		}

		public void OpenOption()
		{
			option.SetActive(true);
		}

		public void Quit()
		{
			Application.Quit();
		}
	}
}
