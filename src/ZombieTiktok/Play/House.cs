/*
 * From stage 45 on, places a random rectangular house on the 9-by-6 card grid, sizes its wall,
 * tile and roof images, and stores the covered card indices in PlayCore.listHouse with hasHouse
 * set. Below 45, Set only clears hasHouse. Open fades the roof out.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ZombieTiktok.Play;
using DG.Tweening;

namespace ZombieTiktok.Play
{
//레벨시작시 무작위로 집 배치
public class House : MonoBehaviour
{
    private PlayCore core;

    Transform wall;
    Transform tile;
    Transform roof;
    Image sprWall, sprTile, sprRoof;

    public float DISTANCE = 2.804f;

    public float SIZE_WALL = 46.8f;
    public float SIZE_TILE = 140f;

    public float ORIGIN_DIMEN_TILE = 147f;
    public float ORIGIN_DIMEN_WALL = 52.2f;

    public float addTile = 0.1f;

    int ROW = 2;
    int COL = 2;
    int X = 2;
    int Y = 2;
    int MAX_X = 9;
    int MAX_Y = 6;

    void Awake()
    {
        core = GameObject.Find("Manager").GetComponent<PlayCore>();

        wall = transform.FindChild("wall");
        tile = transform.FindChild("tile");
        roof = GameObject.Find("Roof").transform;
        sprWall = wall.GetComponent<Image>();
        sprTile = tile.GetComponent<Image>();
        sprRoof = roof.GetComponent<Image>();
    }

	// Use this for initialization
	void Start () 
    {
        // House and roof start hidden; Set shows them again only on qualifying stages.
        transform.gameObject.SetActive(false);
        roof.gameObject.SetActive(false);

        Set();
	}

    public void Set()
    {
        //scene 일 때
		if (Base.curStage < 45) { core.hasHouse = false; return; }

        core.hasHouse = true;
		core.card.HOUSE_COUNT = 2;
        transform.gameObject.SetActive(true);
        roof.gameObject.SetActive(true);

        //Y축은 9개이므로 (rand 처리때문에  maxY = 3  , 9-3+2 = 8 -> 0~7 이 반환됨
        ROW = UnityEngine.Random.Range( 3, 7 );
        COL = UnityEngine.Random.Range( 3, 6 );
        // X and Y are the top-left cell, bounded so the house fits: with ROW 6, Range(1, 5) minus
        // 1 gives X from 0 to 3, so X + ROW never exceeds MAX_X.
        X = UnityEngine.Random.Range(1, MAX_X - ROW + 2) - 1;
        Y = UnityEngine.Random.Range(1, MAX_Y - COL + 2) - 1;

        // The house's offset from the grid centre, measured in cells, is scaled by DISTANCE to get
        // its local position.
        transform.localPosition = new Vector3((ROW - MAX_X)/2f + X, (COL - MAX_Y)/2f + Y, 0f) * DISTANCE;

        roof.position = sprWall.rectTransform.position;
        sprWall.rectTransform.sizeDelta = new Vector2(SIZE_WALL * (ROW-1) + ORIGIN_DIMEN_WALL, 
                                                      SIZE_WALL * (COL-1) + ORIGIN_DIMEN_WALL);
        sprTile.rectTransform.sizeDelta = new Vector2(SIZE_TILE * (ROW-1) + ORIGIN_DIMEN_TILE, 
                                                      SIZE_TILE * (COL-1) + ORIGIN_DIMEN_TILE);
		sprRoof.rectTransform.sizeDelta = sprTile.rectTransform.sizeDelta;

        //카드그리드 인덱스 확인

        //ex) ROW = 3, COL = 3, X = 2, Y = 3일 때
        int[] p = new int[ROW * COL];

        int n = 0;
        for (int j=0; j<COL; j++)
        {
            for (int i=0; i<ROW; i++)
            {
                // Cards are numbered row by row with MAX_X per row; e.g. ROW 3, COL 3, X 2, Y 3
                // gives the first index 3*9+2 = 29 and the last (3+2)*9+4 = 49.
                int a = ((Y + j) * MAX_X) + (i + X);
                p[n++] = a;
            }
        }
        core.listHouse = p;
    }

    //지붕 페이드-아웃 => 레벨 진입 시 집안에서 시작하도록 만든다
    public void Open()
    {
		sprRoof.DOFade(0f, 1f).OnComplete(()=>
        {
            roof.gameObject.SetActive(false);
        }).Play();
    }
}
}
