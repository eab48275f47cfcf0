/*
 * Runs the stage-clear sequence: DoClear tweens the player into the bunker door, fills the result
 * texts, shows the clear panel and unlocks the next stage. DoCount then starts two coroutines
 * together: Sound plays a tick every TICK seconds, and Counting raises total to the sum of score,
 * time and kills before stopping Sound.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
namespace ZombieTiktok.Play
{
//게임클리어시 보상
//생존시간, 처치한좀비, 발견한인류 구하기 성공에 따른 스코어 값 계산
public class Clear : MonoBehaviour
{
    private PlayCore core;
    private GameObject panel;

    public Text[] txt;
    int total;
    int goal;
    public float ELAPSED = 0.001f;
    Coroutine c;
    const float TICK = 0.05f;

    void Awake()
    {
        core = GameObject.Find("Manager").GetComponent<PlayCore>();
        panel = GameObject.Find("GameClear").transform.GetChild(0).gameObject;
    }
    
    //클리어 패널 활성화
    public void DoClear()
    {
        // A non-zero idle keeps IETimer from firing further zombie phases during the clear
        // animation.
        core.idle++;
        core.blood2.SetActive(false);
                
        Vector3 pos = core.player.transform.GetChild(0).position;
        // After a 1.5 s delay the player moves to its first child's position, then to the door
        // while shrinking; the texts are filled only when the 0.6 s scale tween ends.
        core.player.transform.DOMove(pos, 0.9f)
        .SetDelay(1.5f)
        .OnPlay(() => core.sound.PlaySnd("card move"))
        .OnComplete(() => { 
            core.sound.PlaySnd("card away");
            core.player.transform.DOMove(core.POS_DOOR, 0.9f).SetEase(Ease.OutQuint).Play();
            core.player.transform.DOScale(0.05f, 0.6f).OnComplete(() =>
            {
                txt[0].text = core.score.ToString();
                txt[1].text = ((int)core.time).ToString();
                txt[2].text = (core.zombieKill*10).ToString();
                core.player.SetActive(false);
                panel.SetActive(true);
                core.bunkerDoor.transform.GetChild(0).gameObject.SetActive(true);
                core.sound.PlaySnd("bunkerDoor");
                core.sound.ChangeBGM("bgm_clear2", false);
            }).Play();
        }).Play();

        //현재스테이지가 최고수준이면 다음스테이지 오픈
        if (Base.LastStage == Base.curStage) 
        { 
            // Only clearing the highest unlocked stage unlocks another; when LastStage then
            // reaches MaxStage, MaxStage grows by 10, e.g. 20 becomes 30.
            Base.LastStage++;
            if (Base.MaxStage == Base.LastStage)
            {
                Base.MaxStage += 10;
            }
        }
    }

    public void DoCount()
    {
        c = StartCoroutine(Sound());
        StartCoroutine(Counting());
    }

    IEnumerator Sound()
    {
        while(true)
        {
            yield return new WaitForSeconds(TICK);
            core.sound.PlaySnd("pointCount");
        }
    }

    //클리어보상
    IEnumerator Counting()
    {
        goal = core.score + (int)core.time + (core.zombieKill*10);   //생존시간 + 처치좀비(10점 환산) + 스코어

        float time = 0f;
        while (true)
        {
            yield return null;
            time += Time.deltaTime;
            // ELAPSED is seconds per point and the remainder carries over, so with ELAPSED 0.001 a
            // 0.016 s frame adds 16 points.
            while(ELAPSED <= time)
            {
                time -= ELAPSED;
                total += 1;
            }
            if(goal <= total)
            {
                // Clamping hides any overshoot from a long frame, so the final text equals goal.
                total = goal;
                txt[3].text = total.ToString();
                break;
            }
            else
            {
                txt[3].text = total.ToString();
            }
        }

        StopCoroutine(c);
    }
}
}
