/*
 * The draggable item shown during play. It copies the name and category of an ItemData into its
 * own MyData and shows the name in NameText. After each drop it returns to local position zero
 * when reset.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class Item : MonoBehaviour
{
    public Text NameText;
    [Header("自己精灵")]
    public SpriteRenderer MySprite;
    public ItemData MyData;
    private Vector3 BeginPos = new Vector3(0, 0, 0);
    private void Awake()
    {
        MyData = new ItemData();
    }
    // Start is called before the first frame update
    void Start()
    {

    }
    //改变数据
    public void ChangeTheItemData(ItemData id)
    {
        // Fields are copied instead of keeping the passed reference, so MyData stays this item's
        // own object.
        MyData.名字 = id.名字;
        MyData.类型 = id.类型;
        NameText.text = MyData.名字;
    }
    //还原位置
    public void RestData()
    {
        transform.localPosition = BeginPos;
    }
}
