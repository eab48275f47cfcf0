using UnityEngine;


[ExecuteInEditMode]
public class CameraSet : MonoBehaviour
{

    // 뷰포트 관련 변수 선언
    private float fResolutionX;
    private float fResolutionY;

    private float fValue;

    private void Start()
    {
        // UpdateResolution() 함수 불러오기
        UpdateResolution();
    }

    public void OnRectTransformDimensionsChange()
    {
        // 화면 크기가 바뀌면 뷰포트 다시 계산
        UpdateResolution();
    }

    /// <summary>
    /// Keeps a 17:10 view by pillarboxing wide screens and letterboxing tall ones. If the ratio is
    /// exactly 17:10, the rect is left as it was.
    /// </summary>
    private void UpdateResolution()
    {
        // main 카메라가 없으면 return
        if (Camera.main == null)
        {
            return;
        }


        // 게임 해상도 변수 저장
        fResolutionX = Screen.width / 17.0f;
        fResolutionY = Screen.height / 10.0f;

        // 폭이 높이보다 클 경우
        if (fResolutionX > fResolutionY)
        {
            // 시점의 폭
            fValue = (fResolutionX - fResolutionY) * 0.5f;
            // At 1920x1080, X is about 112.9 and Y is 108, so fValue is about 0.022. The view then
            // takes the middle 95.6% of the width.
            fValue = fValue / fResolutionX;
        }

        // 높이가 폭보다 클 경우
        else if (fResolutionX < fResolutionY)
        {
            // 시점의 높이
            fValue = (fResolutionY - fResolutionX) * 0.5f;
            fValue = fValue / fResolutionY;
        }

        // 폭이 높이보다 클 경우
        if (fResolutionX > fResolutionY)
            Camera.main.rect = new Rect(fValue, 0, 1 - 2 * fValue, 1);
        // 높이가 폭보다 클 경우
        else if (fResolutionX < fResolutionY)
            Camera.main.rect = new Rect(0, fValue, 1, 1 - 2 * fValue);
    }
}
