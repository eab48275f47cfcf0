/*
 * Shows a rescue image when the last pair of a human or cop style is found. Card creation
 * increments countHuman or countCop once per pair dealt. Check reads the card ID (hundreds digit 1
 * for human, 2 for cop, remainder the style), decrements that count and, at zero, has DoRescue
 * load the matching atlas sprite and plays one of two sounds.
 */
using UnityEngine;

namespace ZombieTiktok.Play
{
public class Rescue : MonoBehaviour 
{
    PlayCore core;

    GameObject root;
    GameObject unit;
    UnityEngine.UI.Image image;
    public int[] countHuman { get; set; }
    public int[] countCop { get; set; }

    Atlas atlas;

	void Awake () 
    {
        core = GameObject.Find("Manager").GetComponent<PlayCore>();

        root = transform.GetChild(0).gameObject;
        unit = root.transform.FindChild("Unit").gameObject;
        image = unit.GetComponent<UnityEngine.UI.Image>();

        atlas = GetComponent<Atlas>();

        //인류, 응급카드별 체크 배열
        countHuman = new int[Base.MAX_HUMAN_STYLE];
        countCop = new int[Base.MAX_COP_STYLE];
    }

    //구조카드에 체크
    public void Check(int id)
    {
        // e.g. id 107 gives o = 6 and a sprite key ending in "07".
        int o = id % 100 - 1;

        //인류
        if(id / 100 == 1)
        {
            countHuman[o]--;

            //구조로직 및 구조에 따라 효과음 다름
            if(countHuman[o] == 0) 
            {
                DoRescue("rescue_human_", id);
                if(o < 4) { core.sound.PlaySnd("rescue01"); }
                else { core.sound.PlaySnd("rescue02"); }
            }
        }
        //응급
        else if(id / 100 == 2)
        {
            countCop[o]--;
            
            //구조로직 및 구조에 따라 효과음 다름
            if(countCop[o] == 0) 
            {
                DoRescue("rescue_cop_", id);
                if(o < 3) { core.sound.PlaySnd("rescue01"); }
                else { core.sound.PlaySnd("rescue02"); }
            }
        }
    }

    void DoRescue(string type, int id)
    {
        // Turning both objects off and back on re-enables them for each rescue, even if one is
        // still showing.
        unit.SetActive(false);
        root.SetActive(false);

        string key = type + (id % 100).ToString("00");
        image.sprite = atlas.Get(key);
        image.SetNativeSize();

        root.SetActive(true);
        unit.SetActive(true);
    }
}
}
