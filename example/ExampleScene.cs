// 示例：做 Unity 那一部分的事。在代码里搭起脚本所需的唯一场景（按检查器会填的值），
// 把玩家的点击和拖动交给脚本，并说出屏幕上显示的内容。
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public static class ExampleScene
{
    /// <summary>
    /// Show lists these in this order, naming only the panels whose own active flag is set.
    /// </summary>
    private static GameObject[] panels;
    private static HomepageUI homepage;
    /// <summary>
    /// Screen pixel of each bin, keyed by its RubbishType name; the drag command accepts only these
    /// keys.
    /// </summary>
    private static readonly Dictionary<string, Vector3> binPixels = new Dictionary<string, Vector3>();
    // 空地：远离垃圾桶和物品的屏幕像素
    private static readonly Vector3 groundPixel = new Vector3(540, 1500, 0);

    /// <summary>
    /// 开始一个新场景，搭好所有物体并运行第一帧
    /// </summary>
    public static void Build()
    {
        // Destroys whatever an earlier Build made and resets the clock, so Build can run again;
        // binPixels is cleared separately below.
        PlayerLoop.NewScene();
        // Created first and active, so it is the first root that Camera.main finds when the bins
        // are placed below.
        var camera = New("Main Camera");
        camera.transform.localPosition = new Vector3(0, 0, -10);
        camera.AddComponent<CameraControle>().Ca = camera.AddComponent<Camera>();

        GameObject home = New("主页"), help = New("帮助", false), preview = New("说明", false);
        GameObject inPlay = New("游戏中", false), setting = New("设置", false), over = New("游戏结束", false);
        panels = new[] { home, help, preview, inPlay, setting, over };

        var sound = New("SoundControl").AddComponent<SoundControl>();
        sound.AudioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.ItemDown.AddRange(new[] { Placeholder<AudioClip>("放下1"), Placeholder<AudioClip>("放下2") });
        sound.ButtonDown.Add(Placeholder<AudioClip>("按键"));
        sound.E.AddRange(new[] { Placeholder<AudioClip>("错"), Placeholder<AudioClip>("对") });
        New("LoadData").AddComponent<LoadData>();

        var item = New("物品", New("物品位置")).AddComponent<Item>();
        item.MySprite = item.gameObject.AddComponent<SpriteRenderer>();
        // The item box is 0.6 wide and each bin box is 1, so they touch when their centres are
        // closer than 0.8 on both axes.
        item.gameObject.AddComponent<Collider2D>().size = new Vector2(0.6f, 0.6f);
        item.NameText = New("名字", item.gameObject).AddComponent<Text>();
        var ic = New("ItemControl").AddComponent<ItemControl>();
        ic.TargetObj = item.gameObject;
        ic.TargetItem = item;
        ic.ItemSpeed = 10;
        // Reads Resources/<OcName>.json, which must be a JSON array of objects with a 名字 field;
        // each entry adds one sprite named after it, in file order.
        JsonData table = JsonMapper.ToObject(Resources.Load(AllString.OcName).ToString());
        for (int a = 0; a < table.Count; a++)
        {
            ic.ALLSprite.Add(Placeholder<Sprite>(table[a]["名字"].ToString()));
        }

        var game = New("GameControl").AddComponent<GameControl>();
        game.SettingContent = setting;
        game.IC = ic;
        GameObject bins = New("垃圾桶");
        binPixels.Clear();
        for (int a = 0; a < 4; a++)
        {
            var bin = New(((RubbishType)a).ToString(), bins).AddComponent<Rubbish>();
            bin.MyRubbish = (RubbishType)a;
            // Bins sit at the centres of the four quarters of the 1080-pixel width, 192 pixels up:
            // x = 135, 405, 675, 945.
            binPixels[bin.MyRubbish.ToString()] = new Vector3(135 + 270 * a, 192, 0);
            // With the camera at (0, 0) and orthographic size 5, the view is 10 high and 5.625
            // wide, so bin 0 lands at x = (135/1080 − 0.5) × 5.625 ≈ −2.11, y = (192/1920 − 0.5) ×
            // 10 = −4, z = 0.
            bin.transform.position = Camera.main.ScreenToWorldPoint(binPixels[bin.MyRubbish.ToString()]);
            bin.MySprite = bin.gameObject.AddComponent<SpriteRenderer>();
            bin.gameObject.AddComponent<Collider2D>().size = new Vector2(1, 1);
            bin.VerdictSprite = New("标记", bin.gameObject).AddComponent<SpriteRenderer>();
            bin.TrueSprite = Placeholder<Sprite>("✓");
            bin.FalseSprite = Placeholder<Sprite>("✗");
            game.AllRubbish[a] = bin;
        }

        var floats = New("FloatControle").AddComponent<FloatControle>();
        floats.AllFloat = New("漂浮").transform;
        // The template hangs under an inactive parent, so the loop neither runs its script nor
        // tests its collider.
        var pre = New("漂浮物", New("预制体", false)).AddComponent<Float>();
        pre.MySR = pre.gameObject.AddComponent<SpriteRenderer>();
        pre.SonSR = New("影子", pre.gameObject).AddComponent<SpriteRenderer>();
        floats.FloatPre = pre.gameObject;
        for (int a = 0; a < 4; a++)
        {
            // x drift runs from −0.003 (a = 0) to 0.003 (a = 3), y from −0.04 to −0.055, and z
            // goes linearly from −2 to 2 over time 0 to 1.
            floats.AllMoveMode[a] = new MoveMode { x = Curve(0.002f * (a - 1.5f)), y = Curve(-0.04f - 0.005f * a), z = new AnimationCurve(new Keyframe(0, -2), new Keyframe(1, 2)) };
        }

        var face = New("ExpressionControl").AddComponent<ExpressionControl>();
        face.Exper = New("表情");
        face.Exper.AddComponent<SpriteRenderer>();
        face.SucceedSprite.Add(Placeholder<Sprite>("笑脸"));
        face.DefeatedSprite.Add(Placeholder<Sprite>("哭脸"));
        face.CloseTime = 1;

        New("RegulatorUI").AddComponent<RegulatorUI>();
        homepage = New("HomepageUI").AddComponent<HomepageUI>();
        homepage.my_type = WindowType.Homepage;
        homepage.target_panel = home;
        homepage.HelpOBJ = help;
        var inPlayUI = New("InPlayUI").AddComponent<InPlayUI>();
        inPlayUI.my_type = WindowType.InPlay;
        inPlayUI.target_panel = inPlay;
        var pages = New("PreviewUI").AddComponent<PreviewUI>();
        pages.Content = preview;
        pages.ShowImage = New("图片", preview).AddComponent<Image>();
        pages.AllPreview.AddRange(new[] { Placeholder<Sprite>("说明1"), Placeholder<Sprite>("说明2"), Placeholder<Sprite>("说明3") });
        // Set at once so Show has a page name to print before any ChangeButton.
        pages.ShowImage.sprite = pages.AllPreview[0];

        var score = New("ScoreUI").AddComponent<ScoreUI>();
        score.ScoreText = New("分数", inPlay).AddComponent<Text>();
        var blood = New("BloodUI").AddComponent<BloodUI>();
        blood.BloodText = New("生命", inPlay).AddComponent<Text>();
        blood.MaxBlood = 3;
        blood.MinusNum = 1;
        var time = New("TimeUI").AddComponent<TimeUI>();
        time.ChangeImage = New("时间条", inPlay).AddComponent<Image>();
        time.MaxTime = 60;
        time.AddTimeNum = 5;
        var skip = New("SkipUI").AddComponent<SkipUI>();
        skip.MaxNum = 3;
        // Three marks to match MaxNum; Show reports how many of them are enabled.
        for (int a = 0; a < 3; a++)
        {
            skip.PlanImage[a] = New("跳过标记", inPlay).AddComponent<Image>();
        }
        New("GameOverUI").AddComponent<GameOverUI>().Content = over;
        // The components were added without Awake; this first frame runs Awake and Start on the
        // scripts of active objects before any command arrives.
        PlayerLoop.Frame();
    }

    /// <summary>
    /// 执行一行命令：按钮的处理方法名、drag 垃圾类型、drop 或 wait 秒数
    /// </summary>
    public static void Command(string line)
    {
        // Split drops empty entries, so an empty line gives no words and FirstOrDefault returns
        // null, which lands in default.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words.FirstOrDefault())
        {
            case "BeginButton": homepage.BeginButton(); break;
            case "OpenHelp": homepage.OpenHelp(); break;
            case "CloseHelp": homepage.CloseHelp(); break;
            case "PreviewButton": homepage.PreviewButton(); break;
            // The when guards send a missing or unparsable number, or an unknown bin name, to
            // default as well.
            case "ChangeButton" when int.TryParse(arg, out int step): PreviewUI.Instance.ChangeButton(step); break;
            case "BackButton": PreviewUI.Instance.BackButton(); break;
            case "UseSkipButton": SkipUI.Instance.UseSkipButton(); break;
            case "RestButton": GameOverUI.Instance.RestButton(); break;
            case "HomepageButton": GameOverUI.Instance.HomepageButton(); break;
            case "Exit": RegulatorUI.Instance.Exit(); break;
            case "drag" when binPixels.ContainsKey(arg): Drag(binPixels[arg]); break;
            case "drop": Drag(groundPixel); break;
            case "wait" when float.TryParse(arg, out float seconds): Frames(seconds); break;
            // Unknown commands return before the frame below, so the scene does not advance.
            default:
                Console.WriteLine("未知命令：" + line);
                return;
        }
        // One more frame after each command lets Update see the change; after drag or drop it is
        // the frame in which the mouse release is seen.
        PlayerLoop.Frame();
    }

    /// <summary>
    /// 屏幕上显示的内容
    /// </summary>
    public static string Show()
    {
        // Panels in Build order, then the count of direct children under AllFloat.
        string text = "[" + string.Join(" ", panels.Where(p => p.activeSelf).Select(p => p.name)) + "] 漂浮 " + FloatControle.Instance.AllFloat.childCount;
        if (RegulatorUI.Instance.MyType == WindowType.InPlay)
        {
            int skips = SkipUI.Instance.PlanImage.Count(i => i.enabled);
            // Time is fillAmount × MaxTime without decimals; for example, a bar at 0.25 shows 15.
            text += $" | {ItemControl.Instance.TargetItem.NameText.text} 分数 {ScoreUI.Instance.ScoreText.text} 生命 {BloodUI.Instance.BloodText.text} 时间 {TimeUI.Instance.ChangeImage.fillAmount * TimeUI.Instance.MaxTime:0} 跳过 {skips}";
        }
        // A bin appears only while its verdict renderer is enabled, together with that mark's
        // sprite name.
        foreach (var bin in GameControl.Instance.AllRubbish.Where(b => b.VerdictSprite.enabled))
        {
            text += $" | {bin.MyRubbish} {bin.VerdictSprite.sprite.name}";
        }
        if (ExpressionControl.Instance.Exper.activeSelf)
        {
            text += " | 表情 " + ExpressionControl.Instance.Exper.GetComponent<SpriteRenderer>().sprite.name;
        }
        if (PreviewUI.Instance.Content.activeSelf)
        {
            text += " | " + PreviewUI.Instance.ShowImage.sprite.name;
        }
        return text;
    }

    // 按住鼠标移到目标像素，等物品跟上一秒，松开
    private static void Drag(Vector3 pixel)
    {
        // Held from this frame on; because the previous frame ended with the button up, the first
        // of the frames below reads GetMouseButtonDown as true.
        Input.mousePosition = pixel;
        Input.ButtonHeld = true;
        // One second is 50 frames at the 0.02-second step.
        Frames(1);
        Input.ButtonHeld = false;
    }

    private static void Frames(float seconds)
    {
        // The frame count is seconds / deltaTime rounded to a whole number, so wait 1 runs 50
        // frames and a wait shorter than half a frame runs none.
        for (int a = 0; a < Math.Round(seconds / Time.deltaTime); a++)
        {
            PlayerLoop.Frame();
        }
    }

    private static GameObject New(string name, bool active = true)
    {
        var g = new GameObject(name);
        g.SetActive(active);
        return g;
    }

    private static GameObject New(string name, GameObject parent)
    {
        // The constructor adds it as a root and SetParent moves it under parent; its active flag
        // stays true.
        var g = new GameObject(name);
        g.transform.SetParent(parent.transform);
        return g;
    }

    // 空白的占位美术和声音，只有名字
    private static T Placeholder<T>(string name) where T : UnityEngine.Object, new()
    {
        // The name is all that Show and the sound log print for these placeholders.
        return new T { name = name };
    }

    private static AnimationCurve Curve(float value)
    {
        // A single key makes Evaluate return value at every time.
        return new AnimationCurve(new Keyframe(0, value));
    }
}
