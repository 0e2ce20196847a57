/*
 * Spawns the falling decorations. While CanWork is true, a one-second Timer triggers a clone of
 * FloatPre under AllFloat, at a random x between -2.8 and 2.8 and at y 9, with a random MoveMode
 * and a random sprite from ItemControl. Every clone is kept in allClone so that turning CanWork
 * off can destroy all live ones at once. Each Float removes itself from the list when it
 * self-destructs, so the list holds only live clones.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Serializable so the curves can be set per entry of AllMoveMode in the Inspector; x and y drive
/// movement per frame and z picks the spin rate.
/// </summary>
[System.Serializable]
public struct MoveMode
{
    public AnimationCurve x;
    public AnimationCurve y;
    public AnimationCurve z;
}
public class FloatControle : MonoBehaviour
{
    public static FloatControle Instance;

    private bool canWork = true;
    public Transform AllFloat;
    public GameObject FloatPre;
    public MoveMode[] AllMoveMode = new MoveMode[4];
    private readonly float minX = -2.8f;
    private readonly float maxX = 2.8f;
    private readonly float theY = 9f;
    private Vector3 clonePos = new Vector3();
    private Float cloneFloat;
    private List<Float> allClone = new List<Float>();
    private Timer timer = new Timer(1f);
    public bool CanWork
    {
        get
        {
            return canWork;
        }
        set
        {
            SetCanWork(value);
        }
    }
    private void SetCanWork(bool b)
    {
        // Only the false case acts: it destroys all current clones, while true just lets Update
        // spawn again at the next timer expiry.
        canWork = b;
        if (!canWork)
        {
            ClearData();
        }
    }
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
        if (canWork && timer.TimeIsOver())
        {
            CloneFloat();
            // The timer is reset only after a spawn, so with CanWork true one clone appears
            // roughly each second.
            timer.RestoreTimer();
        }
    }
    /// <summary>
    /// 复制物体
    /// </summary>
    void CloneFloat()
    {
        // The float overload of Random.Range can return any value from -2.8 to 2.8, both ends
        // included.
        clonePos.Set(Random.Range(minX, maxX), theY, 0);
        cloneFloat = Instantiate(FloatPre, clonePos, FloatPre.transform.rotation, AllFloat).GetComponent<Float>();
        cloneFloat.SetData(AllMoveMode[Random.Range(0, AllMoveMode.Length)], ItemControl.Instance.GetSprite());
        allClone.Add(cloneFloat);
    }
    /// <summary>
    /// 清空数据
    /// </summary>
    public void ClearData()
    {
        for (int a = 0; a < allClone.Count; a++)
        {
            Destroy(allClone[a].gameObject);
        }
        allClone.Clear();
    }
    /// <summary>
    /// 从表单移除数据
    /// </summary>
    public void RemoveTheData(Float tar)
    {
        // Called from Float.Die so that a clone which destroyed itself is not destroyed again by
        // ClearData.
        allClone.Remove(tar);
    }
}
