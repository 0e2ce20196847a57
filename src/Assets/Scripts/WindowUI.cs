using UnityEngine;

/// <summary>
/// 窗口ui
/// </summary>
public class WindowUI : MonoBehaviour
{
    public WindowType my_type;
    /// <summary>
    /// 目标物体
    /// </summary>
    public GameObject target_panel;
    public virtual void Awake()
    {

    }
    public virtual void Start()
    {
        // Subscribes in Start, after every Awake has set RegulatorUI.Instance. Every window
        // receives every change.
        RegulatorUI.Instance.window_change += Instance_window_change;
    }
    /// <summary>
    /// 改变窗口类型
    /// </summary>
    /// <param name="my"></param>
    private void Instance_window_change(WindowType my)
    {
        // Only the window whose type matches opens; all others close.
        if (my == my_type)
        {
            Open();
        }
        else
        {
            Close();
        }
    }
    /// <summary>
    /// 打开该ui
    /// </summary>
    public virtual void Open()
    {
        target_panel.SetActive(true);
    }
    /// <summary>
    /// 关闭该ui
    /// </summary>
    public virtual void Close()
    {
        target_panel.SetActive(false);
    }
}
