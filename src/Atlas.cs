using System.Collections.Generic;
using UnityEngine;

public class Atlas : MonoBehaviour
{
    public Sprite[] sprite;

    private List<string> index;
    /// <summary>
    /// The list is built in Awake so it exists before Start fills it.
    /// </summary>
    private void Awake()
    {
        // 이미지 인덱스 리스트 선언
        index = new List<string>();
    }
    private void Start()
    {
        // 이미지 리스트에 배열의 인덱스 값 저장
        SetList();
    }
    private void SetList()
    {
        for (int i = 0; i < sprite.Length; i++)
        {
            index.Add(sprite[i].name);
        }

    }
    // 이미지 찾기
    public Sprite Get(string name)
    {
        // IndexOf returns -1 for an unknown name, or for any name before Start, so this throws. If
        // names repeat, the first one wins.
        return sprite[index.IndexOf(name)];
    }
}
