/*
 * A falling decoration spawned by FloatControle. After SetData, each frame it moves by the x and y
 * curves of its MoveMode, read at a growing time value, and spins by a fixed angle per frame. It
 * removes itself from FloatControle's list and destroys itself 8 seconds after Start.
 */
using UnityEngine;
public class Float : MonoBehaviour
{
    public MoveMode MyMoveMode;
    public SpriteRenderer MySR;
    public SpriteRenderer SonSR;
    /// <summary>
    /// Starts at 0.1 and grows by deltaTime each frame, so it acts as the curves' time input; for
    /// example, after one second the curves are read near 1.1.
    /// </summary>
    private float speed = 0.1f;
    private bool canMove;
    private Vector3 pos;
    private float angleSpeed;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("Die", 8f);
    }

    // Update is called once per frame
    void Update()
    {
        MoveThePos();
    }
    private void MoveThePos()
    {
        if (canMove)
        {
            speed += Time.deltaTime;
            pos.Set(MyMoveMode.x.Evaluate(speed), MyMoveMode.y.Evaluate(speed), 0);
            // Curve values are added as an offset every frame, so they give a displacement per
            // frame rather than a position.
            transform.position += pos;
            transform.Rotate(Vector3.forward * angleSpeed);
        }
    }
    //设置数据
    public void SetData(MoveMode mm, Sprite sp)
    {
        canMove = true;
        MySR.sprite = sp;
        SonSR.sprite = sp;
        MyMoveMode = mm;
        // The spin rate is the z curve read at a random point in 0..1 and stays fixed for this
        // object's life.
        angleSpeed = MyMoveMode.z.Evaluate(Random.Range(0, 1f));
    }
    /// <summary>
    /// 销毁自己
    /// </summary>
    private void Die()
    {
        FloatControle.Instance.RemoveTheData(this);
        Destroy(gameObject);
    }
}
