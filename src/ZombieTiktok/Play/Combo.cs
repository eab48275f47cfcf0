/*
 * Adds points to PlayCore.score, refreshes the score text and floats a "+N" message at pos: Check
 * awards 10 per combo step (nCombo 3 gives +30) and Score a flat 10.
 */
using UnityEngine;

namespace ZombieTiktok.Play
{
//3개 이상의 카드를 찾았을 때 가산점 획득
public class Combo
{
    private PlayCore core;

    public Combo()
    {
        core = GameObject.Find("Manager").GetComponent<PlayCore>();
    }
    
    public void Check(Vector3 pos, int nCombo)
    {
        int point = nCombo * 10;

        core.score += point;
        core.txtScore.text = "Score : " + core.score;

        string msg = "+" + point;
        core.EventMSG(pos, msg);
    }

    //점수추가
    public void Score(Vector3 pos)
    {
        int point = 10;

        core.score += point;
        core.txtScore.text = "Score : " + core.score;

        string msg = "+" + point;
        core.EventMSG(pos, msg);
    }
}
}
