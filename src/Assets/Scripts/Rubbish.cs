/*
 * A sorting bin. While another 2D collider stays in its trigger, it reports its RubbishType name
 * and itself to ItemControl once, and it clears that report on exit. CanChaneg is the flag that
 * makes each contact report only once. OpenVerdict shows the right or wrong mark for 0.2 seconds,
 * and RestData hides the mark and rearms reporting.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public enum RubbishType
{
    干垃圾,
    湿垃圾,
    有害垃圾,
    可回收物
}
public class Rubbish : MonoBehaviour
{
    //垃圾类型
    public SpriteRenderer MySprite;
    /// <summary>
    /// Its ToString name is compared with ItemData.类型, so these enum names must match the data's
    /// categories.
    /// </summary>
    public RubbishType MyRubbish;
    public SpriteRenderer VerdictSprite;
    public Sprite TrueSprite;
    public Sprite FalseSprite;
    public bool CanChaneg;
    // Start is called before the first frame update
    void Start()
    {
        RestData();
    }
    //当垃圾正在碰撞时
    private void OnTriggerStay2D(Collider2D it)
    {
        // Stay fires on every physics step while overlapping; the flag limits SetData to the first
        // one of a contact.
        if (CanChaneg)
        {
            CanChaneg = false;
            ItemControl.Instance.SetData(MyRubbish.ToString(), this);
        }

    }
    //退出碰撞
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (!CanChaneg)
        {
            CanChaneg = true;
            // Passing null as the bin is harmless because MouseUp only uses targetRubbish when
            // TargetRu is non-empty.
            ItemControl.Instance.SetData("", null);
        }
    }
    /// <summary>
    /// 打开标点
    /// </summary>
    public void OpenVerdict(bool b)
    {
        VerdictSprite.enabled = true;
        VerdictSprite.sprite = (b) ? TrueSprite : FalseSprite;
        Invoke("ClsoeVerdict", 0.2f);
    }
    //关闭标点
    public void ClsoeVerdict()
    {
        VerdictSprite.enabled = false;
    }
    //还原数据
    public void RestData()
    {
        ClsoeVerdict();
        CanChaneg = true;
    }
}
