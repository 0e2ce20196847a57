/*
 * Home window that also toggles the help panel and the preview pages. Opening either one stops the
 * float spawner, which clears the current floats, and closing help restarts it. When the window
 * switch opens or closes this window, both paths call PreviewUI.BackButton, which hides the
 * preview, plays the button sound and re-enables the spawner, and then hide the help panel.
 */
using UnityEngine;

public class HomepageUI : WindowUI
{
    public GameObject HelpOBJ;
    public override void Awake()
    {
        base.Awake();
    }
    public override void Start()
    {
        base.Start();
    }
    /// <summary>
    /// 开始游戏按钮
    /// </summary>
    public void BeginButton()
    {
        // Switching to InPlay makes RegulatorUI set the game state to Begind, which starts the
        // round.
        RegulatorUI.Instance.MyType = WindowType.InPlay;
        SoundControl.Instance.PlaySource(Sound.按键);
    }
    /// <summary>
    /// 游戏说明介绍
    /// </summary>
    public void PreviewButton()
    {
        SoundControl.Instance.PlaySource(Sound.按键);
        FloatControle.Instance.CanWork = false;
        PreviewUI.Instance.Open();
        HelpOBJ.SetActive(false);
    }
    /// <summary>
    /// 关闭帮助
    /// </summary>
    public void CloseHelp()
    {
        SoundControl.Instance.PlaySource(Sound.按键);
        FloatControle.Instance.CanWork = true;
        HelpOBJ.SetActive(false);
    }
    /// <summary>
    /// 打开帮助
    /// </summary>
    public void OpenHelp()
    {
        FloatControle.Instance.CanWork = false;
        SoundControl.Instance.PlaySource(Sound.按键);
        HelpOBJ.SetActive(true);
    }
    public override void Open()
    {
        base.Open();
        // Runs on every window change, so any open preview is closed and the spawner is switched
        // back on.
        PreviewUI.Instance.BackButton();
        HelpOBJ.SetActive(false);
    }
    public override void Close()
    {
        base.Close();
        PreviewUI.Instance.BackButton();
        HelpOBJ.SetActive(false);
    }
}
