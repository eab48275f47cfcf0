/*
 * One memory card on the play board. Its tweens are built once in Start and replayed: a select
 * pulse, a tint while selected, a two-step flip, and for matched cards a move to a meeting point,
 * a grow and a flight to the door. Clicks pass through Select to CardCore, which forwards them to
 * Compare, and Compare calls back with Pair or Hide.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

namespace ZombieTiktok.Play.Card
{
	public class Card : MonoBehaviour
	{
		#region Property

		private const float DUR_ROTATE = 0.30f;
		private const float DELAY_COMPARE = 0.20f;
		private const float DUR_MEET = 0.30f;
		private const float DUR_BIG = 0.50f;
		private const float DUR_AWAY = 0.40f;

		private PlayCore core;
		private CardCore cards;

		public Image image { get; set; }
		private Image back;

		private static readonly Vector3 ROTATION_OPEN = new Vector3(0, 0, 0);
		private static readonly Vector3 ROTATION_HIDE = new Vector3(0, 180, 0);

		private Dictionary<string, Tweener> tween = new Dictionary<string, Tweener>();

		public int ID { get; set; }
		public int INDEX { get; set; }
		public bool isActive { get; set; }
		public bool isOpen { get; set; }
		public bool isHouse { get; set; }
		public bool isRotating;
		public string TYPE { get; set; }

		private bool isSelected;

		#endregion

		#region Initialize

		void Awake()
		{
			core = GameObject.Find("Manager").GetComponent<PlayCore>();
			cards = GameObject.Find("Cards").GetComponent<CardCore>();
			image = transform.FindChild("front").GetComponent<Image>();
			back = transform.FindChild("back").GetComponent<Image>();

			isOpen = true;
			isHouse = false;
			isActive = true;
		}

		void Start()
		{
			// Awake sets isOpen to true, so a card set closed before Start is turned away here and
			// its front sent behind the back image.
			if(!isOpen)
			{
				transform.eulerAngles = ROTATION_HIDE;
				image.rectTransform.SetAsFirstSibling();
			}
			SetTween();
		}
		#endregion

		#region Event
		private void SetTween()
		{
			// Select
			tween.Add("select", transform.DOScale(0.1f, 0.1f));
			tween["select"].SetRelative();
			tween["select"].SetLoops(2, LoopType.Yoyo);

			// Tint
			tween.Add("tint", image.DOColor(cards.TINT_SELECTED, DELAY_COMPARE));

			// Rotate
			tween.Add("rotate", transform.DORotate(new Vector3(0, 90, 0), 0.15f));
			// Two incremental 90 degree steps make one flip; after each step the front image is
			// reordered, and because Rotate has already flipped isOpen, an opening card draws its
			// front on top.
			tween["rotate"].SetLoops(2, LoopType.Incremental);
			tween["rotate"].OnStepComplete(()=>
			{
				if(isOpen)
				{
					image.rectTransform.SetAsLastSibling();
				}
				else
				{
					image.rectTransform.SetAsFirstSibling();
				}
			}).OnComplete(()=>
			{
				isRotating = false;
			});

			// Meet
			tween.Add("meet", transform.DOMove(Vector3.zero, DUR_MEET));
			tween["meet"].SetDelay(DUR_BIG);
			tween["meet"].OnStart(()=>
			{
				image.color = Color.white;
			});

			// When right pair
			tween.Add("big", transform.DOScale(0.5f, DUR_BIG));
			tween["big"].SetRelative().OnComplete(Away);

			// Disappear
			tween.Add("small", transform.DOScale(0.2f, DUR_AWAY));
			tween.Add("away", transform.DOMove(core.POS_DOOR, DUR_AWAY));
			tween["away"].OnComplete(()=>
			{
				DeleteCard();
			});
		}

		public void SetSprite(string name)
		{
			image.sprite = cards.atlas.Get(name);
		}

		void OnPointerDown()
		{
			// Ignored while this card is selected, mid-flip, or while board animations hold
			// core.idle above zero.
			if(!isSelected && !isRotating && core.idle == 0)
			{
				Select();
			}
		}

		public void Select()
		{
			core.sound.PlaySnd("card select");
			if(isOpen)
			{
				tween["select"].Restart(true);
			}
			else
			{
				Open();
			}

			ToggleSelectFlag();
			cards.Select(this);
		}

		public void Open()
		{
			if(isOpen) return;
			Rotate();
		}

		public void Hide()
		{
			StartCoroutine(IEHide());
		}

		private IEnumerator IEHide()
		{
			yield return new WaitForSeconds(0.5f);
			core.sound.PlaySnd("card hide");
			Rotate();
			ToggleSelectFlag();
		}

		private void Rotate()
		{
			isRotating = true;
			if(isOpen)
			{
				// Start angle is 0 when open and 180 when hidden; two 90 degree steps end at 180
				// or 360.
				tween["rotate"].ChangeStartValue(ROTATION_OPEN);
			}
			else
			{
				tween["rotate"].ChangeStartValue(ROTATION_HIDE);
			}

			tween["rotate"].Play();
			isOpen = !isOpen;
		}

		private void ToggleSelectFlag()
		{
			if(isSelected)
			{
				tween["tint"].PlayBackwards();
			}
			else
			{	
				tween["tint"].PlayForward();
			}
			isSelected = !isSelected;
		}

		/// <summary>
		/// justOne is the card's place in the pair: card 0 disappears on reaching the midpoint,
		/// while card 1 plays the meet sound, checks combo and rescue, grows, then Away shrinks it
		/// toward the door and deletes it.
		/// </summary>
		public void Pair(Vector3 to, int justOne)
		{
			Inactive();

			// Captured now so the combo check, which runs only after the delayed move ends, uses
			// this match's count.
			int nCombo = core.nCombo;
			// Leaving the grid container for its grandparent as last sibling makes the card draw
			// above the others.
			transform.SetParent(transform.parent.parent);
			transform.SetAsLastSibling();

			tween["meet"].ChangeEndValue(to, false);
			if(justOne == 0)
			{
				tween["meet"].OnComplete(DeleteCard);
			}
			else
			{
				tween["meet"].OnComplete(()=>
				{
					core.sound.PlaySnd("card meet");
					core.combo.Check(transform.position, nCombo);
					cards.CheckRescue(ID);
					tween["big"].Play();
				});
			}
			tween["meet"].Play();
		}

		private void Away()
		{
			core.sound.PlaySnd("card away");
			tween["small"].Play();
			tween["away"].Play();
		}

		private void Inactive()
		{
			// isActive false also lets CardCore drop this card from zombie neighbor lists;
			// raycastTarget off stops clicks.
			isActive = false;
			back.raycastTarget = false;
			image.raycastTarget = false;
		}

		public void DeleteCard()
		{
			gameObject.SetActive(false);
		}

		#endregion
	}
}
