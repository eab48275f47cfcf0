using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ZombieTiktok.Play;

namespace ZombieTiktok.Play.Card
{
//카드생성
public class Create : MonoBehaviour
{
    PlayCore core;
    CardCore cards;
    Transform CARD;
    Card tCard;

    //게임보드의 가로배치갯수를 설정하기 위해 
    GridLayoutGroup grid;

    //랜덤으로 섞을 카드 리스트
    List<int> listCard = new List<int>();

    int[,] ID_ITEM = {{403, 404, 405},{406, 407, 408}};
    string[,] SPRITE_NAME = {{"item_dog", "item_radio", "item_meal"},{"item_nuclear", "item_helicopter", "item_tank"}};
    string[,] TYPE_NAME = {{Type.DOG, Type.RADIO, Type.MEAL},{Type.NUCLEAR, Type.HELICOPTER, Type.TANK}};

    void Awake()
    {
        core = GameObject.Find("Manager").GetComponent<PlayCore>();
        cards = GetComponent<CardCore>();
        CARD = GameObject.Find("CARD").transform;
        grid = GetComponent<GridLayoutGroup>();
    }

    void Start()
    {
        grid.constraintCount = Base.ROW; 
    }

    public void CreateDeck()
    {
        initObj();
        SetList();
    }

    //게임보드를 구성할 카드오브젝트를 생성해 주는 함수
    void initObj()
    {
        //복사할 True/False오브젝트를 활성화 시켜준다
        CARD.gameObject.SetActive(true);

        for (int i=0; i<cards.TOTAL_CARD; i++)
        {
            // The template is active only during this loop so every clone starts active with it;
            // it is switched off again afterwards so the template itself never shows on the board.
            Transform cardClone = Instantiate(CARD);

            //복사된 카드오브젝트를 게임보드의 하위로 들어가게한다
            cardClone.SetParent(transform);

            //카드오브젝트의 스케일초기화
            cardClone.localScale = new Vector3(1f, 1f, 1f);
            
            //카드오브젝트가 배치될 곳의 위치로 이동
            cardClone.position = cardClone.parent.position;

            // Clone names are one-based while INDEX stays zero-based, so card named "1" has INDEX
            // 0.
            cardClone.name = (i+1).ToString();

            //배열에 저장
            cards.card[i] = cardClone.GetComponent<Card>();
            cards.card[i].INDEX = i;

            //카드스크립트를 활성화하여 기능을 사용하게 해준다
            cards.card[i].enabled = true;
        }

        CARD.gameObject.SetActive(false);

        //히든카드(응급)출현 갯수를 저장
        //카드전체 - 인류과 경찰 - 좀비 - 아이템 - 집카드 = 응급카드
        cards.HUMAN_COUNT = (cards.TOTAL_CARD / 2) 
                            - Base.Count_cop 
                            - Base.Count_zombie 
                            - Base.Count_item 
                            - cards.HOUSE_COUNT;
    }

    //텍스쳐&속성을 정의하는 리스트를 만든다
    void SetList()
    {
        //랜덤하게 섞이자 카드목록생성
        for (int i=0; i<cards.TOTAL_CARD; i++)
        {
            // Holds every board index once; PopListCard consumes it from the front, so assigning
            // more cards than TOTAL_CARD would run it empty.
            listCard.Add(i);
        }

        //주어진 리스트에서 카드리스트 만들기 
        listCard.shuffle();

        //인류에서 무작위로 나올 카드 (11종류)
        List<int> rdmHuman = new List<int>();
        for (int i=1; i<=Base.MAX_HUMAN_STYLE; i++)
        {
            rdmHuman.Add(i);
        }
        rdmHuman.shuffle();

        //구조카드에서 무작위로 나올 카드 (4종류)
        List<int> rdmCop = new List<int>();
        for (int i=1; i<=Base.MAX_COP_STYLE; i++)
        {
            rdmCop.Add(i);
        }
        rdmCop.shuffle();

        //좀비카드에서 무작위로 나올 카드 (5종류)
        List<int> rdmZombie = new List<int>();
        for (int i=1; i<=Base.MAX_ZOMBIE_STYLE; i++)
        {
            rdmZombie.Add(i);
        }
        rdmZombie.shuffle();

        //집카드 열기
        if(core.hasHouse) { House(); }

        //숨기카드 (은신, 미친사람)
        Hide();

        //아이템카드 정의
        Item();

        //리스트 순서대로 카드 정의
        //인류
        for (int i=0; i<cards.HUMAN_COUNT; i++)
        {
            //인류는 11종류로 한정되어 있으므로 순서대로 뽑되 한정갯수를 초과하면 순환하게한다
            int a = rdmHuman[i % Base.Count_human_style];

            //인류는 2장씩이므로 두번 뽑는다
            for(int j=0; j<2; j++)
            {
                PopListCard();
                // The hundreds digit encodes the kind (1 human, 2 cop, 3 zombie, 4 door/item);
                // Rescue.Check decodes it with id / 100 and id % 100.
                tCard.ID = 100 + a;
                tCard.SetSprite("human_" + a.ToString("00"));
                tCard.TYPE = Type.HUMAN;

                cards.card_human.Add(tCard);
            }

            //구조카드 카운팅을 위해 횟수저장
            cards.rescue.countHuman[a-1]++;
        }

        //경찰
        for (int i=0; i<Base.Count_cop; i++)
        {
            int a = rdmCop[i % Base.MAX_COP_STYLE];

            for(int j=0; j<2; j++)
            {
                PopListCard();
                tCard.ID = 200 + a;
                tCard.SetSprite("cop_" + a.ToString("00"));
                tCard.TYPE = Type.COP;

                cards.card_human.Add(tCard);
            }

            //구조카드 카운팅을 위해 횟수저장
            cards.rescue.countCop[a-1]++;
        }

        //좀비
        for (int i=0; i<Base.Count_zombie; i++)
        {
            // Wraps over the five zombie styles, so more than five zombie pairs repeat styles.
            int a = rdmZombie[i % Base.MAX_ZOMBIE_STYLE];

            for(int j=0; j<2; j++)
            {
                PopListCard();
                tCard.ID = 300 + a;
                tCard.SetSprite("zombie_" + a.ToString("00"));
                tCard.TYPE = Type.ZOMBIE;

                cards.card_zombie.Add(tCard);
            }
        }
    }

    void House()
    {
        // listHouse holds board indexes inside the house rectangle; only its first two entries
        // become doors.
        int[] houseCard = core.listHouse;

        List<int> listC4 = new List<int>();

        //집카드 인덱스를 제외한 새로운 리스트에서 폭탄을 2개 뽑는다
        for (int i=0; i<cards.TOTAL_CARD; i++)
        {
            // Copies the already shuffled order so the bombs land at random spots outside the
            // house.
            listC4.Add(listCard[i]);
        }

        for (int i=0; i<houseCard.Length; i++)
        {
            listC4.Remove(houseCard[i]);
        }

        // The door and bomb indexes do not depend on i, so each pass writes the same four cards.
        for (int i=0; i<cards.HOUSE_COUNT; i++)
        {
            //집카드 2개 세팅
            for (int j=0; j<2; j++)
            {
                tCard = cards.card[houseCard[j]];
                tCard.ID = 401;
                tCard.SetSprite("door");
                tCard.TYPE = Type.DOOR;

                listCard.Remove(houseCard[j]);
                cards.card_Door[j] = tCard;
            }

            //폭탄카드 2개 세팅
            for (int j=0; j<2; j++)
            {
                tCard = cards.card[listC4[j]];
                tCard.ID = 402;
                tCard.SetSprite("item_c4");
                tCard.TYPE = Type.C4;

                // Removing bombs and doors from listCard keeps them out of the pair assignment
                // that follows.
                listCard.Remove(listC4[j]);
            }
        }

        for (int i=0; i<houseCard.Length; i++)
        {
            // Every card under the house area is flagged, not only the two doors.
            cards.card[houseCard[i]].isHouse = true;
        }
    }

    void Hide()
    {
        List<int> listHide = new List<int>();

        for(int i=0; i<cards.TOTAL_CARD; i++)
        {
            listHide.Add(i);
        }

        listHide.shuffle();

        // Draws from all board indexes independently of listCard, so a hidden card can be of any
        // type, including a door or bomb.
        for(int i=0; i<Base.Count_hide; i++ )
        {
            cards.card[listHide[i]].isOpen = false;
        }
    }

    void Item()
    {
        int[][] order = new int[2][];

        //새로운 리스트를 랜덤하게 섞어준다
        for(int i=0; i<2; i++)
        {
            order[i] = new int[3];

            for(int j=0; j<3; j++)
            {
                order[i][j] = j;
            }
            order[i].shuffle();
        }

        for(int i=0; i<Base.Count_item; i++)
        {
            int rdm = order[i][0];
            // Overrides the shuffled pick, so each item row always uses its middle entry (RADIO
            // for row 0, HELICOPTER for row 1).
            rdm = 1;    //2단계 카드 지문에 의한 지정

            for (int j=0; j<2; j++)
            {
                PopListCard();
                // i indexes the item row, so Count_item above 2 would run past the two rows of
                // these tables.
                tCard.ID = ID_ITEM[i,rdm];
                tCard.SetSprite(SPRITE_NAME[i,rdm]);
                tCard.TYPE = TYPE_NAME[i,rdm];
            }
        }
    }

    void PopListCard()
    {
        // Always takes the front of the shuffled list; tCard is the card the caller then
        // configures.
        tCard = cards.card[listCard[0]];
        listCard.RemoveAt(0);
    }
}
}
