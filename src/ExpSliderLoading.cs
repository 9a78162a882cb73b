using UnityEngine;

/// <summary>
/// Animates ExpSlider from a start to an end fraction over level-ups, wrapping to 0 each time it
/// fills.
/// </summary>
public class ExpSliderLoading : MonoBehaviour
{
    //정적 변수
    private const float _EXP_SLIDER_MOVE_TOTAL_TIME = 2.5f;      // 이동하는 시간
    private const float _DELAY_TIME_UI_REFRESH      = 3.0f;     // 3초 동안 UI 출력

    private static ExpSliderLoading _instance;
    public UISlider ExpSlider;

    //멤버 변수
    private int _expSliderTimesTotal;      // 이동하는 총 시간
    private int _expSliderTimesCounter;    // 이동한 시간 
    private float _expSliderFinalValue;
    
    private bool _bStartExpSliderMove; // 슬라이더 이동여부, 애니메이션 여부
    private float _expSliderMoveSpeed; // 슬라이더 이동 속도

    //프로퍼티
    public static ExpSliderLoading Instance
    {
        get
        {
            return _instance;
        }
    }
 
	// Use this for initialization
	void Start () 
    {
        // Instance stays null until this Start runs.
        _instance = this;
	}
	
    // Update is called once per frame
	void Update () 
    {
        update_ExpSliderAnimation();
	}

    /// <summary>
    /// 슬라이더 이동
    /// </summary>
    private void update_ExpSliderAnimation()
    {
        if (!_bStartExpSliderMove)
            return;

        // 슬라이더 이동
        ExpSlider.value += _expSliderMoveSpeed * Time.deltaTime;

        // 슬라이더가 가득 찬 경우, 횟수 1 증가
        if (ExpSlider.value >= 1)
        {
            _expSliderTimesCounter++;
            ExpSlider.value = 0;
        }
 
        // 마지막 값
        if (_expSliderTimesCounter == _expSliderTimesTotal &&
            ExpSlider.value >= _expSliderFinalValue)
        {
            _bStartExpSliderMove = false;   
        }

        // 최대 값, 조건 *                                       
        if (_expSliderTimesCounter == _expSliderTimesTotal + 1)
        {
            _bStartExpSliderMove = false;
            ExpSlider.value = _expSliderFinalValue;
        }
    }

    /// <summary>
    /// 슬라이더 애니메이션
    /// </summary>
    /// <param name="startValue"></param>
    /// <param name="endValue"></param>
    public void PlayExpSliderAnimation(int upLevelNum, float startValue, float endValue)
    {
        // 다른 수준으로 이동되는 경우 계산하십시오!
        if (upLevelNum == 0) //동일 레벨
        {
            // 하나 자신에게 업그레이드하십시오!
            float moveDeltaValue = endValue - startValue;
            // Speed covers the distance in 2.5 seconds: going from 0.2 to 0.6 moves 0.16 per
            // second.
            _expSliderMoveSpeed = moveDeltaValue / _EXP_SLIDER_MOVE_TOTAL_TIME;
        } 
        else//다른 레벨
        {
            // 업그레이드 하나 하나!
            float moveDeltaValue = 1.0f * (upLevelNum - 1);

            // 첫 번째 수준보다 지금이 얼마나 걸린다
            moveDeltaValue += (1.0f - startValue);

            // 최종 수준 따라 얼마나 이동
            moveDeltaValue += endValue;

            _expSliderMoveSpeed = moveDeltaValue / _EXP_SLIDER_MOVE_TOTAL_TIME;
        }

        _bStartExpSliderMove        = true;
        _expSliderTimesCounter      = 0;
        _expSliderTimesTotal        = upLevelNum;
        _expSliderFinalValue        = endValue;

        // The counter and target are reset before the start value is set, so an earlier run is
        // replaced.
        ExpSlider.value             = startValue;
    }
}
