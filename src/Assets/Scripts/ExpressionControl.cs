/*
 * Shows a reaction sprite after each drop. Setting MyExper picks a random sprite from the success
 * or failure list, shows the Exper object, and schedules it to hide after CloseTime seconds. Awake
 * caches the SpriteRenderer and hides the object straight away, so other scripts must not set
 * MyExper before this Awake has run.
 */
using System.Collections.Generic;
using UnityEngine;
public enum ExpressionType
{
    对,
    错
}
public class ExpressionControl : MonoBehaviour
{
    public static ExpressionControl Instance;
    public float CloseTime;
    [SerializeField]
    private ExpressionType myExper;
    //对错相应类型
    [Header("成功的图片")]
    public List<Sprite> SucceedSprite = new List<Sprite>();
    [Header("失败的图片")]
    public List<Sprite> DefeatedSprite = new List<Sprite>();
    public GameObject Exper;
    private SpriteRenderer experSprite;
    public ExpressionType MyExper
    {
        get { return myExper; }
        // The setter re-applies on every assignment, even when the value is unchanged, so repeated
        // drops with the same result still pick a new sprite. A hide queued by an earlier call
        // still fires on its own schedule.
        set
        {
            SetExpre(value);
        }
    }
    private void SetExpre(ExpressionType et)
    {
        myExper = et;
        switch (myExper)
        {
            case ExpressionType.对:
                // Random.Range with int arguments excludes the upper bound, so a list of three
                // yields index 0, 1 or 2; an empty list would throw here.
                experSprite.sprite = SucceedSprite[Random.Range(0, SucceedSprite.Count)];
                break;
            case ExpressionType.错:
                experSprite.sprite = DefeatedSprite[Random.Range(0, DefeatedSprite.Count)];
                break;
        }
        Exper.SetActive(true);
        Invoke("CloseExpre", CloseTime);
    }
    private void Awake()
    {
        Instance = this;
        experSprite = Exper.GetComponent<SpriteRenderer>();
        CloseExpre();
    }
    //关闭表情
    private void CloseExpre()
    {
        Exper.SetActive(false);
    }
}
