/*
 * Paged help viewer. ChangeButton adds a step to NowID, and the setter wraps the index around both
 * ends of AllPreview before showing that sprite. maxID is read from the list in Start, so paging
 * before Start sees a count of zero. Open only shows the panel, while BackButton hides it, plays
 * the button sound and restarts the float spawner.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PreviewUI : MonoBehaviour
{
    public static PreviewUI Instance;
    public List<Sprite> AllPreview = new List<Sprite>();
    public GameObject Content;
    public Image ShowImage;
    private int nowID;
    private int maxID;
    public int NowID
    {
        get { return nowID; }
        set { SetID(value); }
    }
    private void SetID(int i)
    {
        nowID = i;
        // With three pages, index 3 becomes 0 and -1 becomes 2; any value at or past the end
        // becomes 0 rather than a remainder.
        if (nowID >= maxID)
        {
            nowID = 0;
        }
        else if (nowID < 0)
        {
            nowID = maxID - 1;
        }
        ShowImage.sprite = AllPreview[nowID];
    }
    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        maxID = AllPreview.Count;
    }
    public void Open()
    {
        Content.SetActive(true);
    }
    /// <summary>
    /// 返回按钮
    /// </summary>
    public void BackButton()
    {
        SoundControl.Instance.PlaySource(Sound.按键);
        FloatControle.Instance.CanWork = true;
        Content.SetActive(false);
    }
    public void ChangeButton(int id)
    {
        SoundControl.Instance.PlaySource(Sound.按键);
        // Reads and writes through the property, so the wrap and the image update both apply.
        NowID += id;
    }
    public void RestData()
    {
        NowID = 0;
    }
}
