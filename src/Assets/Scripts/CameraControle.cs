using UnityEngine;
public class CameraControle : MonoBehaviour
{
    public Camera Ca;
    [Header("目标分辨率")]
    public Vector2 TargetPix;
    [Header("场景分辨率")]
    public Vector2 ScrenePix;

    // Start is called before the first frame update
    void Start()
    {
        GetScenePix();
    }

    // Update is called once per frame
    void Update()
    {
    }
    //获取场景分辨率
    void GetScenePix()
    {
        // Records the real screen size once at start; later resizes are not picked up.
        ScrenePix.Set(Screen.width, Screen.height);
    }
}
