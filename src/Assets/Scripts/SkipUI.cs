using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 跳过数量
/// </summary>
public class SkipUI : MonoBehaviour
{
    public static SkipUI Instance;
    public Image[] PlanImage = new Image[3];
    public int MaxNum;
    public int NowNum;
    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        RestData();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 使用跳过按钮
    /// </summary>
    public void UseSkipButton()
    {
        // With no skips left the button does nothing, not even the click.
        if (NowNum <= 0)
        {
            return;
        }
        SoundControl.Instance.PlaySource(Sound.按键);
        ItemControl.Instance.ChangeTheItem();
        NowNum--;
        CloseImage(NowNum);
    }
    /// <summary>
    /// 关闭指定标记ui
    /// </summary>
    /// <param name="id"></param>
    private void CloseImage(int id)
    {
        // Marks are hidden from the front: with 3 skips, NowNum 2 hides image 0, then 1, then 2.
        // id must stay within 0 to 2.
        PlanImage[2 - id].enabled = false;
    }
    /// <summary>
    /// 还原数据
    /// </summary>
    public void RestData()
    {
        NowNum = MaxNum;
        for (int a = 0; a < PlanImage.Length; a++)
        {
            PlanImage[a].enabled = true;
        }
    }
}
