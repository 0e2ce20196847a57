/*
 * Runs the drag-and-sort loop during play. Each frame it reads the left mouse button, eases
 * TargetObj toward the cursor while the button is held over non-UI space, and judges the drop on
 * release. A Rubbish bin touching the item reports its RubbishType name and itself through
 * SetData. On release, a name equal to the item's category scores, plays the success sound and
 * reaction, adds time and deals a new item; any other non-empty name costs blood and deals a new
 * item. Each new item is a random sprite whose name is looked up in LoadData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Serializable so entries show in the Inspector; 类型 must match a RubbishType name exactly for a
/// drop to count as correct.
/// </summary>
[System.Serializable]
public class ItemData
{
    public string 名字;
    public string 类型;

}
public class ItemControl : MonoBehaviour
{
    public static ItemControl Instance;
    public Transform AllItem;
    [Header("物品移动速度")]
    public float ItemSpeed;
    [Header("物品跟随")]
    public bool ItemFollow;
    [Header("目标物品")]
    public GameObject TargetObj;
    /// <summary>
    /// Empty means no bin is under the item; a Rubbish sets it to its type name on contact and back
    /// to empty on exit.
    /// </summary>
    public string TargetRu;
    Vector3 ItemPos;
    bool Up;
    Rubbish targetRubbish;
    Sprite TargetSp;
    ItemData TargetID;
    public List<Sprite> ALLSprite = new List<Sprite>();
    public Item TargetItem;
    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        ItemFollow = Input.GetMouseButton(0);
        Up = Input.GetMouseButtonUp(0);
        MoveItem();
        MouseUp();
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="s"></param>
    public void SetData(string s, Rubbish rb)
    {
        TargetRu = s;
        targetRubbish = rb;
    }
    //移动物品
    public void MoveItem()
    {
        if (ItemFollow && !EventSystem.current.IsPointerOverGameObject())
        {
            ItemPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            ItemPos.z = 0;
            // Lerp with ItemSpeed times deltaTime covers a fraction of the remaining distance each
            // frame; for example, a speed of 10 at 60 frames per second closes about a sixth of
            // the gap per frame.
            TargetObj.transform.position = Vector3.Lerp(TargetObj.transform.position, ItemPos, ItemSpeed * Time.deltaTime);
        }
    }
    /// <summary>
    /// 松开按键
    /// </summary>
    private void MouseUp()
    {
        if (Up)
        {
            // The category match is checked first; an empty TargetRu falls through both branches,
            // so the item only snaps back.
            if (TargetRu == TargetItem.MyData.类型)
            {
                SoundControl.Instance.PlaySource(Sound.放下);
                SoundControl.Instance.PlaySource(true);
                targetRubbish.OpenVerdict(true);
                ExpressionControl.Instance.MyExper = ExpressionType.对;
                TimeUI.Instance.AddTime();
                ScoreUI.Instance.AddSoure(1);
                ChangeTheItem();
            }
            else if (TargetRu != "")
            {
                SoundControl.Instance.PlaySource(Sound.放下);
                SoundControl.Instance.PlaySource(false);
                targetRubbish.OpenVerdict(false);
                ExpressionControl.Instance.MyExper = ExpressionType.错;
                BloodUI.Instance.MinusBlood();
                ChangeTheItem();
            }
            // Runs after every release, including one with no bin, returning the item to its start
            // position.
            TargetItem.RestData();
        }
    }
    /// <summary>
    /// 更换物品
    /// </summary>
    public void ChangeTheItem()
    {
        // Clears the bin name so the next release does not reuse the last bin unless a bin reports
        // again.
        TargetRu = "";
        TargetSp = ALLSprite[Random.Range(0, ALLSprite.Count)];
        TargetItem.MySprite.sprite = TargetSp;
        // The sprite's asset name is the lookup key, so every sprite in ALLSprite needs a LoadData
        // entry whose 名字 equals that name.
        TargetID = LoadData.Instance.FindData(TargetSp.name);
        TargetItem.ChangeTheItemData(TargetID);
    }
    public Sprite GetSprite()
    {
        // Used by FloatControle for decoration sprites; it does not change the current item.
        return ALLSprite[Random.Range(0, ALLSprite.Count)];
    }
}
