/*
 * Central game-state switch. Assigning MyType runs ChangeGameType only when the value differs, and
 * each state then drives the other singletons. Await restarts the float spawner. Begind stops the
 * spawner, enables item dragging, shows SettingContent, deals a new item, and resets time, score,
 * blood, skips and every Rubbish bin. Over stops the countdown, disables dragging and opens the
 * game-over panel. GoOn, Playing and pause only log, and Start turns Unity logging off, so those
 * messages never appear.
 */
using UnityEngine;

public enum GameType
{
    Await,
    Begind,
    GoOn,
    Playing,
    pause,
    Over
}
public class GameControl : MonoBehaviour
{
    public static GameControl Instance;
    [SerializeField]
    private GameType myType;
    /// <summary>
    /// Every element must be assigned, because Begind calls RestData on each entry.
    /// </summary>
    public Rubbish[] AllRubbish = new Rubbish[4];
    public GameObject SettingContent;
    public ItemControl IC;
    public GameType MyType
    {
        get { return myType; }
        set { SetMyType(value); }
    }
    private void SetMyType(GameType gt)
    {
        // Assigning the current value again does nothing, so setting Begind while already in
        // Begind does not reset the round.
        if (myType != gt)
        {
            myType = gt;
            ChangeGameType();
        }
    }

    private void Awake()
    {
        Instance = this;
        // ItemControl stays disabled until a round begins, so its Update does not read the mouse
        // outside play.
        IC.enabled = false;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Turns off all Debug.Log output, including the state messages below.
        Debug.unityLogger.logEnabled = false;
        MyType = GameType.Await;
    }
    private void ChangeGameType()
    {
        switch (myType)
        {
            case GameType.Await:
                Debug.Log("等待");
                FloatControle.Instance.CanWork = true;
                break;

            case GameType.Begind:
                Debug.Log("开始游戏");
                FloatControle.Instance.CanWork = false;
                IC.enabled = true;
                SettingContent.SetActive(true);
                ItemControl.Instance.ChangeTheItem();
                TimeUI.Instance.RestData();
                ScoreUI.Instance.RestData();
                BloodUI.Instance.RestData();
                SkipUI.Instance.RestData();
                for (int a = 0; a < AllRubbish.Length; a++)
                {
                    AllRubbish[a].RestData();
                }
                break;

            case GameType.GoOn:
                Debug.Log("继续游戏");
                break;

            case GameType.Playing:
                Debug.Log("游戏中");
                break;

            case GameType.pause:
                Debug.Log("暂停");
                break;

            case GameType.Over:
                Debug.Log("游戏结束");
                TimeUI.Instance.CanWork = false;
                IC.enabled = false;
                SettingContent.SetActive(false);
                GameOverUI.Instance.GameIsOver(true);
                break;
        }
    }
}
