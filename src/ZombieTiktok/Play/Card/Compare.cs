/*
 * Resolves each pair of selected cards. Two clicks fill a two-slot buffer; DoCompare then checks
 * whether the IDs match and either dispatches on the first card's TYPE to its effect or applies
 * the mismatch penalties, and a match ends with core.CheckClear. It also keeps PlayCore's combo
 * count and the stock of guns from matched cops, shown as icons under "Grid Gun".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace ZombieTiktok.Play.Card
{
	class Type
	{
		public const string HUMAN = "HUMAN";
		public const string COP = "COP";
		public const string ZOMBIE = "ZOMBIE";
		public const string DOOR = "DOOR";
		public const string C4 = "C4";
		public const string RADIO = "RADIO";
		public const string DOG = "DOG";
		public const string NUCLEAR = "NUCLEAR";
		public const string TANK = "TANK";
		public const string HELICOPTER = "HELICOPTER";

		public const string MEAL = "MEAL";
	}

	public class Compare : MonoBehaviour
	{
		private PlayCore core;
		private CardCore cards;

		private GameObject[] objGunCount;
		private readonly int MAX_GUN = 8;

		private Vector3 to;
		private Card[] sel = new Card[2];
		private Card[] selected = new Card[2];
		private int selectCount;
		/// <summary>
		/// Guns in stock; icons 0 to gunCount - 1 are shown, at most MAX_GUN.
		/// </summary>
		private int gunCount;
		private int comboID;

		private void Awake()
		{
			core = GameObject.Find("Manager").GetComponent<PlayCore>();
			cards = GetComponent<CardCore>();
			objGunCount = new GameObject[MAX_GUN];
			
			Transform grid = GameObject.Find("Grid Gun").transform;
			for(int i=0; i<MAX_GUN; i++)
			{	
				objGunCount[i] = grid.GetChild(i).gameObject;
				objGunCount[i].SetActive(false);
			}
		}

		public void Select(Card card)
		{
			// selectCount cycles 0, 1, 0: the second card copies both into selected and starts the
			// comparison.
			sel[selectCount++] = card;
			if(1 < selectCount)
			{
				selectCount = 0;
				selected[0] = sel[0];
				selected[1] = sel[1];
				DoCompare();
			}
		}

		public void Select(Card[] cards)
		{
			selected = cards;
			DoCompare();
		}

		private void DoCompare()
		{
			if(selected[0].ID == selected[1].ID)
			{
				Pair();
			}
			else
			{
				NotPair();
			}
		}

		private void Pair()
		{
			CountCombo(selected[0]);

			// Midpoint of the two cards, where Card.Pair sends both.
			to = Vector3.Lerp(selected[0].transform.position, selected[1].transform.position, 0.5f);
			switch(selected[0].TYPE)
			{
				case Type.HUMAN: Human(); break;
				case Type.COP: Cop(); break;
				case Type.ZOMBIE: Zombie(); break;
				case Type.C4: C4(); break;
				case Type.DOOR: Door(); break;
				case Type.DOG: Dog(); break;
				case Type.RADIO: Radio(); break;
				case Type.NUCLEAR: Nuclear(); break;
				case Type.MEAL: Meal(); break;
				case Type.TANK: Tank(); break;
				case Type.HELICOPTER: Helicopter(); break;
			}
			core.CheckClear();
		}

		void CountCombo(Card card)
		{
			// Repeated human pairs with the same ID, or zombie pairs sharing key 300, raise the
			// combo: ID 3, ID 3, then a zombie pair gives 1, 2, 1. Any other type sets it to 1.
			if(card.TYPE == Type.HUMAN)
			{
				if(comboID == card.ID)
				{
					core.nCombo++;
				}
				else
				{
					core.nCombo = 1;
					comboID = card.ID;
				}
			}
			else if(card.TYPE == Type.ZOMBIE)
			{
				if(comboID == 300)
				{
					core.nCombo++;
				}
				else
				{
					core.nCombo = 1;
					comboID = 300;
				}
			}
			else
			{
				core.nCombo = 1;
			}
		}

		// Card Event
		private void Human()
		{
			for(int i = 0; i < 2; i++)
			{
				// i doubles as Card.Pair's justOne, so only the second card runs the combo, rescue
				// and fly-away sequence; both leave card_human.
				selected[i].Pair(to, i);
				cards.card_human.Remove(selected[i]);
			}
		}

		private void Cop()
		{
			if(gunCount < MAX_GUN)
			{
				objGunCount[gunCount++].SetActive(true);
			}

			for(int i = 0; i < 2; i++)
			{
				selected[i].Pair(to, i);
				cards.card_human.Remove(selected[i]);
			}
		}

		private void Zombie()
		{
			// A stocked gun kills both zombies; without one both flip back and the zombies attack
			// for 2.
			if(0 < gunCount)
			{
				objGunCount[--gunCount].SetActive(false);
				for(int i = 0; i < 2; i++)
				{
					cards.KillZombie(selected[i]);
				}	
				core.sound.PlaySnd("explosion");
			}
			else
			{
				for(int i = 0; i < 2; i++)
				{
					selected[i].Hide();
				}
				core.ZombieAttack(2);
			}
		}

		private void C4()
		{
			for(int i = 0; i < 2; i++)
			{
				selected[i].Pair(to, i);
			}
			cards.C4();
		}

		private void Door()
		{
			// Door pairs skip Card.Pair, so the cards are not moved while the house opens and
			// bombs go off on them.
			core.OpenHouse();
			for(int i=0; i<2; i++)
			{
				core.Bomb(selected[i].transform.position);
			}
		}

		private void Dog()
		{
			for(int i=0; i<2; i++)
			{
				selected[i].Pair(to, i);
			}
			cards.Dog();
		}

		private void Radio()
		{
			for(int i=0; i<2; i++)
			{
				selected[i].Pair(to, i);
			}
			cards.Radio();
		}

		private void Nuclear()
		{
			for(int i=0; i<2; i++)
			{
				selected[i].Pair(to, i);
			}
			cards.Nuclear();
		}

		private void Meal()
		{
			for(int i=0; i<2; i++)
			{
				selected[i].Pair(to, i);
			}
			cards.Meal();
		}

		private void Tank()
		{
			for(int i=0; i<2; i++)
			{
				selected[i].Pair(to, i);
			}
			cards.Tank();
		}

		private void Helicopter()
		{
			for(int i=0; i<2; i++)
			{
				selected[i].Pair(to, i);
			}
			cards.Helicopter();
		}

		// Mistake
		private void NotPair()
		{
			// comboID is kept, so repeating the last ID next gives 1, just as a new ID would.
			core.nCombo = 0;

			if(selected[0].TYPE == Type.ZOMBIE && selected[1].TYPE == Type.ZOMBIE)
			{
				// Two zombies with a gun still cost the gun and still attack for 2; a single
				// zombie attacks for 1.
				if(0 < gunCount)
				{
					core.GunMiss(selected[0].transform.position);
					core.GunMiss(selected[1].transform.position);
					objGunCount[--gunCount].SetActive(false);
					core.sound.PlaySnd("explosion");
				}
				core.ZombieAttack(2);	
			}
			else if(selected[0].TYPE == Type.ZOMBIE || selected[1].TYPE == Type.ZOMBIE)
			{
				core.ZombieAttack(1);
			}

			for(int i=0; i<2; i++)
			{
				selected[i].Hide();
			}
		}
	}
}
