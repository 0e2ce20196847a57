/*
 * Window switcher. Setting MyType stores the window and raises window_change, so each subscribed
 * WindowUI opens if it matches and closes otherwise. It then maps Homepage to the Await game state
 * and InPlay to Begind, and the setter fires even when the window is unchanged. Awake keeps the
 * first instance and destroys the game object of any later one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public enum WindowType
{
    Homepage,
    InPlay
}
/// <summary>
/// 界面调节器
/// </summary>
public class RegulatorUI : MonoBehaviour
{
    public static RegulatorUI Instance;
    [SerializeField]
    private WindowType mytype;
    /// <summary>
    /// WindowUI subscribes in its Start; the event is invoked directly, so it needs at least one
    /// subscriber before MyType is first set.
    /// </summary>
    public event System.Action<WindowType> window_change;
    public WindowType MyType
    {
        get { return mytype; }
        set { ChangeMyType(value); }
    }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            if (Instance != this)
            {
                Destroy(gameObject);
            }
        }
    }
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 改变自己的窗口类型
    /// </summary>
    /// <param name="t"></param>
    private void ChangeMyType(WindowType t)
    {
        mytype = t;
        // Listeners run before the game state changes, so each window's Open or Close happens
        // before the Begind or Await work.
        window_change(mytype);
        switch (mytype)
        {
            case WindowType.Homepage:
                GameControl.Instance.MyType = GameType.Await;

                break;
            case WindowType.InPlay:
                GameControl.Instance.MyType = GameType.Begind;
                break;
        }
    }
    /// <summary>
    /// 退出游戏
    /// </summary>
    public void Exit()
    {
        Application.Quit();
    }
    /// <summary>
    /// 跳转到设置界面
    /// </summary>
    public void SettingToInterface()
    {

    }
    /// <summary>
    /// Only logs whether a press began over UI; GameControl disables logging in Start, so nothing
    /// is shown.
    /// </summary>
    public void IsOverUi_Android()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (EventSystem.current.IsPointerOverGameObject())
            {
                Debug.Log("点击到UGUI的UI界面，会返回true");
            }
            else
            {
                Debug.Log("如果没点击到UGUI上的任何东西，就会返回false");
            }
        }
    }
}
