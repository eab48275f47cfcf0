/*
 * Holds the play session state and drives a stage. Start launches IEPlay, which sets up the house
 * and then the cards one frame later, and IETimer, which counts the stage time down and, while
 * idle is zero, triggers a zombie phase after each TIME_ZOMBIE seconds. DayNight switches to night
 * music, the zombie object and the night tweens once time drops to TIME_NIGHT. Other scripts
 * report scores, zombie hits and clears through the public methods; GameOver and the clear
 * sequence raise idle to halt zombie phases.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using ZombieTiktok.Play.Card;

//게임전체의 상태를 관리
namespace ZombieTiktok.Play
{
public class PlayCore : MonoBehaviour
{
    /// <summary>
    /// Remaining seconds at which DayNight switches the stage to night.
    /// </summary>
    const int TIME_NIGHT = 13;

    House house;
    Clear clear;

    DOTweenAnimation[] nightTween;

    public Combo combo;
    /// <summary>
    /// A pool of 20 floating message texts that EventMSG reuses in turn.
    /// </summary>
    Text[] eventMSG = new Text[20];
    GameObject objGameover;
    GameObject blood;
    GameObject zombie;
    GameObject quit;
    Transform[] bombs;

    [Space(5)]

    Text txtTime;        //play시간
    public float time;
    
    public Text eventTime { get; set; }
    public Text txtScore { get; set; }
    
    public float TIME_ZOMBIE = 20f;

    int curEventMSG;

    /// <summary>
    /// While non-zero, IETimer skips zombie phases; GameOver and Clear.DoClear increment it.
    /// </summary>
    public int idle;

    public Card.CardCore card { get; set; }
    public Sound sound { get; set; }
    public GameObject blood2 { get; set; }
    public GameObject player { get; set; }
    public GameObject bunkerDoor { get; set; }

    public Vector3 POS_DOOR { get; set; }

    public int[] listHouse { get; set; }

    public int nCombo { get; set; }
    public int score { get; set; }
    public int zombieKill { get; set; }
    public bool hasHouse { get; set; }

	void Awake ()
    {
        Base.Init();

        card = GameObject.Find("Cards").GetComponent<Card.CardCore>();
        house = GameObject.Find("House").GetComponent<House>();
        clear = GameObject.Find("GameClear").GetComponent<Clear>();
        sound = GameObject.Find("Audio").GetComponent<Sound>();

        blood = GameObject.Find("Canvas").transform.Find("Blood").gameObject;
        blood2 = GameObject.Find("Canvas").transform.Find("Blood2").gameObject;
        bunkerDoor = GameObject.Find("BunkerDoor");
        player = GameObject.Find("Player");
        zombie = GameObject.Find("Zombie").transform.GetChild(0).gameObject;
        objGameover = GameObject.Find("GameOver").transform.GetChild(0).gameObject;
        quit = GameObject.Find("Quit").transform.GetChild(0).gameObject;
        
        Transform bombParent = GameObject.Find("Bombs").transform;
        bombs = new Transform[bombParent.childCount];
        for (int i=0; i<bombParent.childCount; i++)
        {
            bombs[i] = bombParent.GetChild(i);
        }

        // Needs EventScore to have at least 20 children, one for each pooled message text.
        for (int i=0; i<20; i++)
        {
            eventMSG[i] = GameObject.Find("EventScore").transform.GetChild(i).GetComponent<Text>();
        }

        txtTime = GameObject.Find("PlayTime").GetComponent<Text>();
        txtScore = GameObject.Find("Score").GetComponentInChildren<Text>();

        eventTime = GameObject.Find("Time").transform.FindChild("event").GetChild(0).GetComponent<Text>();

        combo = new Combo();

        nightTween = new DOTweenAnimation[3];
        nightTween[0] = GameObject.Find("Canvas").transform.FindChild("BG").GetComponent<DOTweenAnimation>();
        nightTween[1] = GameObject.Find("Canvas").transform.FindChild("Panel Left").FindChild("Panel").FindChild("BG").GetComponent<DOTweenAnimation>();
        nightTween[2] = player.GetComponent<DOTweenAnimation>();
    }

    void Start()
    {
        GameObject.Find("Text Stage").GetComponent<Text>().text = "Stage " + Base.curStage.ToString();

        POS_DOOR = bunkerDoor.transform.position;

        //레디 텍스트 스테이지표시
        Text Ready = GameObject.Find("Ready").GetComponentInChildren<Text>();
        Ready.text = "Stage " + Base.curStage;

        score = 0;
        zombieKill = 0;

        StartCoroutine(IEPlay());
        StartCoroutine(IETimer());
    }
    
    IEnumerator IEPlay()
    {
        // Waiting for the end of the first frame lets the other scripts finish starting; house.Set
        // fills hasHouse and listHouse before card.Create is called.
        yield return new WaitForEndOfFrame();

        house.Set();
        card.Create();
    }

    void Update()
    {
        if(Input.GetKeyUp(KeyCode.Escape)) { MenuQuit(); }
    }

    public void GoPlay() { Application.LoadLevel(Application.loadedLevel); }

    public void GoNextStage() 
    { 
        Base.curStage++;
        Application.LoadLevel(Application.loadedLevel); 
    }

    IEnumerator IETimer()
    {
        // time counts down from Base.Count_time, while elapsedTime separately measures the
        // interval since the last zombie phase.
        time = Base.Count_time;

        float elapsedTime = 0f;

        yield return new WaitForEndOfFrame();

        StartCoroutine(DayNight());
        
        while(0f < time)
        {
            time -= Time.deltaTime;

            elapsedTime += Time.deltaTime;

            // elapsedTime resets only when a phase fires, so with TIME_ZOMBIE 20 and idle at zero,
            // phases come about every 20 s of play.
            if(TIME_ZOMBIE <= elapsedTime && idle == 0)
            {
                elapsedTime = 0f;
                card.ZombiePhase();
            }
            
            txtTime.text = "Time : " + ((int)time);
            yield return null;
        }

        // When time runs out, the night overlay is cleared, the display is pinned at 0 and the
        // game ends.
        blood2.SetActive(false);
        time = 0;
        txtTime.text = "Time : 0";
        GameOver();
    }

    IEnumerator DayNight()
    {
        yield return null;

        while (true)
        {
            // Polls each frame until 13 s or less remain, then starts the night music, the zombie
            // object and all three night tweens.
            if(time <= TIME_NIGHT) {break;}
            yield return null;
        }

        sound.ChangeBGM("bgm_night", false);
        zombie.SetActive(true);

        for(int i=0; i<nightTween.Length; i++)
        {
            nightTween[i].DOPlay();
        }

        blood2.SetActive(true);

        while (true)
        {
            if(time <= 10) {break;}
            yield return null;
        }
    }
    
    public void Bomb(Vector3 pos)
    {
        // Reuses the first inactive bomb object; if all of them are active, no bomb is shown.
        for(int i=0; i<bombs.Length; i++)
        {
            if(bombs[i].gameObject.activeSelf == false)
            {
                bombs[i].position = pos;
                bombs[i].gameObject.SetActive(true);
                break;
            }
        }
    }
    
    //좀비공격에 의해 차감되는 게임시간양 변경
    public void ZombieAttack(int n)
    {
        eventTime.gameObject.SetActive(true);
        // Each unit of n costs 5 seconds; e.g. n 2 shows "-10sec" and removes 10 s.
        eventTime.text = "-" + (n*5) + "sec";
        DecreaseTime(n*5);

        Blood();
        sound.PlaySnd("zombieAttack");
    }
    
    //좀비발견하고 찾기버튼을 눌렀을 시 공중에 미스 메세지 재생
    public void GunMiss(Vector3 pos)
    {
        EventMSG(pos, "Miss");
    }

    public void DecreaseTime(int n)
    {
		// Clamping at 0 instead of going negative lets IETimer's loop end on its next check.
		if(n <= time) { time -= n; }
		else { time = 0; }
    }

    public void Blood()
    {
        blood.SetActive(true);
    }

    public void EventMSG(Vector3 pos, string text)
    {
        eventMSG[curEventMSG].text = text;
        eventMSG[curEventMSG].transform.position = pos;
        eventMSG[curEventMSG].gameObject.SetActive(true);

        // The index wraps after 19, so the 21st message reuses the first text object.
        curEventMSG++;
        if(19 < curEventMSG) 
        {
            curEventMSG = 0;
        }
    }
    
    void GameOver()
    {
        idle++;
        Blood();
        objGameover.SetActive(true);
        sound.ChangeBGM("bgm_gameover", false);
    }

    public void OpenHouse() 
    {
		house.Open();
		StartCoroutine(IEOpenHouse());
    }

	IEnumerator IEOpenHouse()
	{
		// The doors are made inactive at once and deleted after 0.5 s, while the roof fades; both
		// card_Door entries must already be set by card creation on a house stage.
		card.card_Door[0].isActive = false;
		card.card_Door[1].isActive = false;

		yield return new WaitForSeconds(0.5f);

		card.card_Door[0].DeleteCard();
		card.card_Door[1].DeleteCard();
	}

    /// <summary>
    /// Relies on the lobby scene having the build index just before this one.
    /// </summary>
    public void GoLobby() { Application.LoadLevel(Application.loadedLevel - 1); }

    //게임성공을 체크
    public void CheckClear()
    {
        //인간카드가 남아있을 경우 종료.
        if(0 < card.card_human.Count) {return;}


        // Stops IETimer and DayNight so the timer can no longer end the game during the clear
        // sequence.
        StopAllCoroutines();

        //클리어 패널 오픈
        clear.DoClear();
    }
    
    public void MenuQuit()
    {
        sound.PlaySnd("click");

        if (quit.activeSelf)
        {
            quit.SetActive(false);
        }
        else
        {
            quit.SetActive(true);
        }
    }
}
}
