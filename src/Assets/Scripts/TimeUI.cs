/*
 * Round countdown. While CanWork is true, a one-second Timer lowers NowTime by one per tick, and
 * the setter updates the fill image as NowTime over MaxTime and ends the game at exactly zero.
 * Correct drops add AddTimeNum, clamped to 0..60. RestData, called on Begind, refills the time and
 * starts the timer again.
 */
using UnityEngine;
using UnityEngine.UI;
public class TimeUI : MonoBehaviour
{
    public static TimeUI Instance;
    //最大时间
    [Header("最大时间")]
    public int MaxTime;
    //当前时间
    [Header("当前时间")]
    [SerializeField]
    private int nowTime;
    //跟换图片
    public Image ChangeImage;
    public bool CanWork;
    public int AddTimeNum;
    public Timer _timer = new Timer(1);
    //现在时间
    public int NowTime
    {
        get { return nowTime; }
        set
        {
            ChangenowTime(value);
        }
    }
    private void ChangenowTime(int num)
    {
        nowTime = num;
        // The cast avoids integer division; for example, 15 of 60 gives 0.25, where int division
        // would give 0.
        ChangeImage.fillAmount = (float)nowTime / MaxTime;
        // Ticks step down by one, so from a positive value the count reaches zero exactly before
        // it could go negative.
        if (nowTime == 0)
        {
            Debug.Log("时间到了，输了");
            GameControl.Instance.MyType = GameType.Over;
            // A stopped Timer makes TimeIsOver return false, so Update stops ticking.
            _timer.StartTimer = false;
        }
    }
    private void Awake()
    {
        Instance = this;
        // Held until RestData, so no countdown runs before the first round.
        _timer.StartTimer = false;
    }
    // Start is called before the first frame update
    void Start()
    {
        NowTime = MaxTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (CanWork && _timer.TimeIsOver())
        {
            NowTime -= 1;
            _timer.RestoreTimer();
        }
    }
    /// <summary>
    /// 增加时间
    /// </summary>
    public void AddTime()
    {
        // Both lines go through the setter; for example, 55 plus an AddTimeNum of 10 is set to 65
        // and then clamped to 60.
        NowTime += AddTimeNum;
        NowTime = Mathf.Clamp(NowTime, 0, 60);
    }
    /// <summary>
    /// 还原数据
    /// </summary>
    public void RestData()
    {
        NowTime = MaxTime;
        _timer.RestoreTimer();
        _timer.StartTimer = true;
        CanWork = true;
    }
}
