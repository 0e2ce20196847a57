/*
 * Game-over panel, which GameControl opens on the Over state. Its two buttons leave it in one of
 * two ways: a new round through the Begind state, or a return home, which sets Await and switches
 * the window to Homepage. Both buttons play the button sound.
 */
using UnityEngine;

public class GameOverUI : MonoBehaviour
{
    public static GameOverUI Instance;
    public GameObject Content;
    [Header("是打开的")]
    public bool IsOpeen;

    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// 游戏是否结束
    /// </summary>
    /// <param name="b"></param>
    public void GameIsOver(bool b)
    {
        IsOpeen = b;
        if (IsOpeen)
        {
            Content.SetActive(true);
        }
        else
        {
            Content.SetActive(false);
        }
    }
    /// <summary>
    /// 重新开始按钮
    /// </summary>
    public void RestButton()
    {
        // Moving to Begind resets all round data before the panel is hidden.
        GameControl.Instance.MyType = GameType.Begind;
        GameIsOver(false);
        SoundControl.Instance.PlaySource(Sound.按键);
    }
    /// <summary>
    /// 回到主页
    /// </summary>
    public void HomepageButton()
    {
        GameIsOver(false);
        // RegulatorUI also sets Await when switching to Homepage; that second assignment is
        // ignored because the state is already Await.
        GameControl.Instance.MyType = GameType.Await;
        RegulatorUI.Instance.MyType = WindowType.Homepage;
        SoundControl.Instance.PlaySource(Sound.按键);
    }
}
