/*
 * Plays sound effects. The Sound overload loads a clip into the shared AudioSource and plays it,
 * so a new call cuts off the previous clip. The bool overload plays a one-shot at this object's
 * position through PlayClipAtPoint, so those sounds can overlap. Button presses always use the
 * first ButtonDown clip, and drops use a random ItemDown clip.
 */
using System.Collections.Generic;
using UnityEngine;
public enum Sound
{
    按键,
    放下
}
public class SoundControl : MonoBehaviour
{
    public static SoundControl Instance;
    public AudioSource AudioSource;
    [Header("物品落下音效")]
    public List<AudioClip> ItemDown = new List<AudioClip>();
    [Header("按键音效")]
    public List<AudioClip> ButtonDown = new List<AudioClip>();
    [Header("正确错误音效")]
    public List<AudioClip> E = new List<AudioClip>();
    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {

    }
    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="id"></param>
    public void PlaySource(Sound id)
    {
        switch (id)
        {
            case Sound.按键:
                AudioSource.clip = ButtonDown[0];
                break;
            case Sound.放下:
                AudioSource.clip = ItemDown[Random.Range(0, ItemDown.Count)];
                break;
        }
        AudioSource.Play();
    }
    public void PlaySource(bool b)
    {
        if (b)
        {
            // E[1] plays for a correct drop and E[0] for a wrong one, so E needs at least two
            // clips.
            AudioSource.PlayClipAtPoint(E[1], transform.position);
        }
        else
        {
            AudioSource.PlayClipAtPoint(E[0], transform.position);
        }
    }
}
