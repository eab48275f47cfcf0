/*
 * Owns the board: a card array indexed by grid cell, lists of human and zombie cards, the two door
 * cards, and a neighbor list per cell. Create builds the deck, computes neighbors, then frees the
 * grid layout so cards can be tweened. ZombiePhase rotates the ring of cards around a random
 * zombie, and the item methods carry out the effects Compare triggers for matched pairs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

namespace ZombieTiktok.Play.Card
{
	public class CardCore : MonoBehaviour 
	{
		#region Property

		public const float DUR_ZOMBIE_MOVE = 1.3f;

		private PlayCore core;
		private Create create;
		private Compare compare;

		public Card[] card { get; set; }
		public List<Card> card_human;
		public List<Card> card_zombie { get; set; }
		public Card[] card_Door { get; set; }

		[System.NonSerialized]
		public int TOTAL_CARD;
		[System.NonSerialized]
		public int HUMAN_COUNT;
		[System.NonSerialized]
		public int HOUSE_COUNT;

		public Rescue rescue { get; set; }
		public Atlas atlas { get; set; }

		private Transform[] aim;
		public Color TINT_SELECTED;

		private int aimPointer;
		private int MAX_AIM;
		private Dictionary<int, List<int>> nears = new Dictionary<int, List<int>>();
		#endregion

		#region Initialize

		void Awake()
		{
			TOTAL_CARD = Base.ROW * Base.COL;
			card = new Card[TOTAL_CARD];
			card_human = new List<Card>();
			card_zombie = new List<Card>();
			card_Door = new Card[2];

			core = GameObject.Find("Manager").GetComponent<PlayCore>();
			create = GetComponent<Create>();
			compare = GetComponent<Compare>();
			rescue = GameObject.Find("Rescue").GetComponent<Rescue>();
			atlas = GetComponent<Atlas>();

			MAX_AIM = GameObject.Find("Aim").transform.childCount;
			aim = new Transform[MAX_AIM];
			for(int i=0; i<MAX_AIM; i++)
			{
				aim[i] = GameObject.Find("Aim").transform.GetChild(i);
			}
		}

		public void Create()
		{
			create.CreateDeck();
			SetNear();
			StartCoroutine(DisableGrid());
		}

		public void SetNear()
		{
			// Base.ROW serves as the row width, so cell i is in row i / n. With n = 4 and i = 5
			// the list comes out clockwise as 0, 1, 2, 6, 10, 9, 8, 4; for i = 4, cells -1, 3 and
			// 7 fail, leaving 0, 1, 5, 9, 8.
			int n = Base.ROW;
			for(int i=0; i<TOTAL_CARD; i++)
			{
				List<int> list = new List<int>();
				int aux;

				aux = i - n - 1;
				for(int j=0; j<3; j++)
				{
					// 0 <= aux is tested first because -1 / n is 0 in C#, which would otherwise
					// pass as the row above row 1.
					if(0 <= aux && aux / n == i / n - 1)
					{
						list.Add(aux);
					} 
					aux++;
				}
				aux = i + 1;
				if(aux < TOTAL_CARD && aux / n == i / n)
				{
					list.Add(aux);
				}
				aux = i + n + 1;
				for(int j=0; j<3; j++)
				{
					if(aux < TOTAL_CARD && aux / n == i / n + 1)
					{
						list.Add(aux);
					}
					aux--;
				}
				aux = i -1;
				if(0 <= aux && aux / n == i / n)
				{
					list.Add(aux);
				}

				// 집 or 길
				for(int j = list.Count-1; 0 <= j; j--)
				{
					if(card[list[j]].isHouse != card[i].isHouse)
					{
						list.RemoveAt(j);
					}
				}

				nears.Add(i, list);
			}
		}
		
		private IEnumerator DisableGrid()
		{
			// Waiting a fixed update and end of frame lets the GridLayoutGroup place the cards;
			// disabling it then stops it overriding tweened positions.
			yield return new WaitForFixedUpdate();
			yield return new WaitForEndOfFrame();
			GameObject.Find("Cards").GetComponent<GridLayoutGroup>().enabled = false;
		}

		#endregion

		#region Event

		public void Select(Card card)
		{
			compare.Select(card);
		}

		public void KillZombie(Card _card)
		{
			core.zombieKill++;
			core.combo.Score(_card.transform.position);
			// Aim markers are reused in a ring: aimPointer is passed before its increment and
			// wraps to 0 at MAX_AIM, and each marker hides again 0.5 s later with its card.
			aim[aimPointer].gameObject.SetActive(true);
			aim[aimPointer].position = _card.transform.position;
			card_zombie.Remove(_card);
			_card.isActive = false;
			StartCoroutine(IEDisableZombieCard(_card, aimPointer++));
			if(MAX_AIM <= aimPointer)
			{
				aimPointer = 0;
			}
		}

		private IEnumerator IEDisableZombieCard(Card _card, int nAim)
		{
			yield return new WaitForSeconds(.5f);
			_card.DeleteCard();
			aim[nAim].gameObject.SetActive(false);
		}

		public void CheckRescue(int id)
		{
			rescue.Check(id);
		}

		private bool CheckZombieNear(int INDEX)
		{
			// Inactive neighbors are removed from the shared list for good; at least two live
			// neighbors must remain for this zombie to move.
			for(int i = nears[INDEX].Count-1; 0 <= i; i--)
			{
				if(!card[nears[INDEX][i]].isActive)
				{
					nears[INDEX].RemoveAt(i);
				}
			}

			if(1 < nears[INDEX].Count)
			{
				return true;
			}
			return false;
		}

		public void ZombiePhase()
		{
			if(card_zombie.Count < 1) return;
			List<int> zombies = new List<int>();

			for(int i=0; i<card_zombie.Count; i++)
			{
				if(CheckZombieNear(card_zombie[i].INDEX))
				{
					zombies.Add(card_zombie[i].INDEX);
				}
			}
			if(zombies.Count < 1) return;
			core.idle++;

			zombies.shuffle();

			Card move = card[zombies[0]];
			List<int> route = nears[move.INDEX];

			move.transform.DOPunchPosition(new Vector3(2, 2, 0), 1.0f, 10, 1f).Play();

			for(int i = 0; i < route.Count; i++)
			{
				// Each ring card moves to the next cell's position and the last wraps to the
				// first: route 0,1,2 sends 0 to 1, 1 to 2 and 2 to 0.
				int temp = i + 1;
				if(route.Count <= temp)
				{
					temp = 0;
				}
				Vector3 newPos = card[route[temp]].transform.position;
				if(i==0)
				{
					card[route[i]].transform.DOMove(newPos, DUR_ZOMBIE_MOVE).SetEase(Ease.OutCirc).OnComplete(()=>
					{
						core.idle--;
					}).Play();
				}
				else
				{
					card[route[i]].transform.DOMove(newPos, DUR_ZOMBIE_MOVE).SetEase(Ease.OutCirc).Play();
				}

				card[route[i]].image.DOColor(Color.red, 0.65f).SetLoops(2, LoopType.Yoyo).Play();
			}
			ChangeIndex(route);
		}

		/// <summary>
		/// Mirrors those moves in the array: with list 0,1,2 the card from cell 2 lands in cell 0
		/// and the others shift up one, then each moved card's INDEX is set to its new cell.
		/// </summary>
		private void ChangeIndex(List<int> list)
		{
			int last = list.Count-1;
			Card temp = card[list[last]];
			for(int i = last; 0 < i; i--)
			{
				card[list[i]] = card[list[i-1]];
			}
			card[list[0]] = temp;

			for(int i=0; i<list.Count; i++)
			{
				card[list[i]].INDEX = list[i];
			}
		}

		public void Meal()
		{
			core.time += 15f;
			core.eventTime.gameObject.SetActive(true);
			core.eventTime.text = "+15sec";
		}

		public void Radio()
		{
			for(int i=0; i<card_zombie.Count; i++)
			{
				card_zombie[i].Open();
			}
		}

		public void Dog()
		{
			core.sound.PlaySnd("dog");
			for(int i=0; i<card_human.Count; i++)
			{
				card_human[i].Open();
			}
		}

		public void C4()
		{
			core.sound.PlaySnd("explosion");
			compare.Select(card_Door);
		}

		public void Nuclear()
		{
			core.sound.PlaySnd("explosion");
			// Always takes card_zombie[0] because KillZombie removes it from the list, killing up
			// to four; Tank does the same for two.
			for(int i=0; i<4; i++)
			{
				if(0 < card_zombie.Count)
				{
					core.Bomb(card_zombie[0].transform.position);
					KillZombie(card_zombie[0]);
				}
			}
		}

		public void Helicopter()
		{
			core.sound.PlaySnd("explosion");
			if(0 < card_human.Count)
			{
				card_human[0].Select();
				for(int i=1; i<card_human.Count; i++)
				{
					if(card_human[i].ID == card_human[0].ID)
					{
						card_human[i].Select();
						break;
					}
				}
			}
		}

		public void Tank()
		{
			core.sound.PlaySnd("explosion");
			for(int i=0; i<2; i++)
			{
				if(0 < card_zombie.Count)
				{
					core.Bomb(card_zombie[0].transform.position);
					KillZombie(card_zombie[0]);
				}
			}
		}
		#endregion
	}
}
