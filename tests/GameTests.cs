// 每个工作一个短测试，再测工作所依赖的规则；都经由示例搭的场景和它接受的命令。
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Collects everything the scene writes to the console, such as the ♪ sound lines, so tests can
    /// read it or compare it before and after a command.
    /// </summary>
    private readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets its own console capture and a
    /// freshly built scene. Parallel runs are off because the console and the singletons are
    /// shared.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(output);
        ExampleScene.Build();
    }

    /// <summary>
    /// Sends each command to the scene in the given order.
    /// </summary>
    private static void Run(params string[] commands)
    {
        foreach (string c in commands)
        {
            ExampleScene.Command(c);
        }
    }

    /// <summary>
    /// Data of the item currently on screen; it changes after each drop or skip.
    /// </summary>
    private static ItemData Item => ItemControl.Instance.TargetItem.MyData;

    // 把当前物品拖进对的或错的垃圾桶
    private static void Drag(bool right)
    {
        // The right bin is named by the item's type string, so these type strings must match
        // RubbishType names. The wrong bin is the first enum name that differs.
        string wrong = Enum.GetNames(typeof(RubbishType)).First(t => t != Item.类型);
        ExampleScene.Command("drag " + (right ? Item.类型 : wrong));
    }

    /// <summary>
    /// Counts the floats currently parented under AllFloat.
    /// </summary>
    private static int Floats => FloatControle.Instance.AllFloat.childCount;

    [Fact]
    public void LoadDataFindsARowByName()
    {
        Assert.Equal("有害垃圾", LoadData.Instance.FindData("电池").类型);
        Assert.Null(LoadData.Instance.FindData("石头"));
    }

    [Fact]
    public void StartShowsTheHomepageWithFloatsDrifting()
    {
        Assert.StartsWith("[主页]", ExampleScene.Show());
        Assert.Equal(new Vector2(1080, 1920), Camera.main.GetComponent<CameraControle>().ScrenePix);
        // The first float appears after 1.1 seconds and the second one a second later. The older
        // float has moved down by then. At 22.1 seconds the test expects eight floats.
        Run("wait 1.1");
        Assert.Equal(1, Floats);
        float y = FloatControle.Instance.AllFloat.GetChild(0).position.y;
        Run("wait 1");
        Assert.Equal(2, Floats);
        Assert.True(FloatControle.Instance.AllFloat.GetChild(0).position.y < y);
        Run("wait 20");
        Assert.Equal(8, Floats);
    }

    [Fact]
    public void HelpStopsTheFloatsUntilClosed()
    {
        // Opening help at 2.1 seconds clears the floats and stops the spawning. After closing, the
        // first float again takes 1.1 seconds to appear.
        Run("wait 2.1", "OpenHelp");
        Assert.StartsWith("[主页 帮助] 漂浮 0", ExampleScene.Show());
        Run("wait 2", "CloseHelp");
        Assert.StartsWith("[主页] 漂浮 0", ExampleScene.Show());
        Run("wait 1.1");
        Assert.Equal(1, Floats);
    }

    [Fact]
    public void PreviewPagesWrapBothWays()
    {
        Run("PreviewButton");
        Assert.EndsWith("说明1", ExampleScene.Show());
        // There are three pages and they wrap: from page 1, -1 goes to 3, and then +1 twice gives
        // 1 and then 2.
        Run("ChangeButton -1");
        Assert.EndsWith("说明3", ExampleScene.Show());
        Run("ChangeButton 1", "ChangeButton 1");
        Assert.EndsWith("说明2", ExampleScene.Show());
        Run("BackButton");
        Assert.Equal("[主页] 漂浮 0", ExampleScene.Show());
    }

    [Fact]
    public void BeginStartsAFreshGame()
    {
        Run("wait 2.1", "BeginButton");
        Assert.Equal($"[游戏中 设置] 漂浮 0 | {Item.名字} 分数 0 生命 3 时间 60 跳过 3", ExampleScene.Show());
        // The shown sprite is named after the item.
        Assert.Equal(ItemControl.Instance.TargetItem.MySprite.sprite.name, Item.名字);
    }

    [Fact]
    public void RightDropScoresAndAddsTimeUpTo60()
    {
        Run("BeginButton");
        string type = Item.类型;
        Drag(true);
        Assert.Contains($"{type} ✓", ExampleScene.Show());
        Assert.Equal(1, ScoreUI.Instance.NowScore);
        // A right drop at full time still leaves 60, so the bonus is capped.
        Assert.Equal(60, TimeUI.Instance.NowTime);
        Assert.Equal(0, ItemControl.Instance.TargetObj.transform.localPosition.y);
        Run("wait 0.2");
        Assert.DoesNotContain("✓", ExampleScene.Show());
        Run("wait 10");
        Drag(true);
        // Worked trace: 10.2 seconds have passed, and the clock has ticked 11 times, from 60 down
        // to 49. A right drop then adds 5, giving 54.
        Assert.Equal(60 - 11 + 5, TimeUI.Instance.NowTime);
        Assert.Equal(2, ScoreUI.Instance.NowScore);
    }

    [Fact]
    public void WrongDropsCostLivesUntilTheGameIsOver()
    {
        Run("BeginButton");
        Drag(false);
        Assert.Contains("✗", ExampleScene.Show());
        Assert.Equal(2, BloodUI.Instance.NowBlood);
        Drag(false);
        Drag(false);
        Assert.Contains("[游戏中 游戏结束]", ExampleScene.Show());
        int time = TimeUI.Instance.NowTime;
        // Once the game is over, waiting no longer counts down and a right drop scores nothing.
        Run("wait 3");
        Drag(true);
        Assert.Equal(time, TimeUI.Instance.NowTime);
        Assert.Equal(0, ScoreUI.Instance.NowScore);
    }

    [Fact]
    public void DropOffTheBinsCountsNothing()
    {
        Run("BeginButton");
        string name = Item.名字;
        Run("drop");
        // Score and lives stay the same and the item stays the same.
        Assert.Equal($"[游戏中 设置] 漂浮 0 | {name} 分数 0 生命 3 时间 59 跳过 3", ExampleScene.Show());
        Assert.Equal(0, ItemControl.Instance.TargetObj.transform.localPosition.y);
    }

    [Fact]
    public void FaceShowsAfterADropUntilCloseTime()
    {
        Run("BeginButton");
        Drag(true);
        Assert.EndsWith("表情 笑脸", ExampleScene.Show());
        Run("wait 1");
        Assert.DoesNotContain("表情", ExampleScene.Show());
        Drag(false);
        Assert.EndsWith("表情 哭脸", ExampleScene.Show());
    }

    [Fact]
    public void TheThirdSkipIsTheLast()
    {
        Run("BeginButton", "UseSkipButton");
        Assert.EndsWith("跳过 2", ExampleScene.Show());
        Run("UseSkipButton", "UseSkipButton");
        // By now all three skips are used.
        string name = Item.名字, before = output.ToString();
        Run("UseSkipButton");
        Assert.EndsWith($"{name} 分数 0 生命 3 时间 60 跳过 0", ExampleScene.Show());
        // A press with no skips left changes nothing and writes nothing, not even the button
        // sound.
        Assert.Equal(before, output.ToString());
    }

    [Fact]
    public void CountdownEndsTheGameAtZeroAndStops()
    {
        Run("BeginButton", "wait 10");
        // The fill shows remaining time over 60, checked to three decimals.
        Assert.Equal(50f / 60, TimeUI.Instance.ChangeImage.fillAmount, 3);
        Run("wait 50");
        Assert.Contains("[游戏中 游戏结束]", ExampleScene.Show());
        Run("wait 2");
        // The clock stays at 0 and does not go negative.
        Assert.Equal(0, TimeUI.Instance.NowTime);
    }

    [Fact]
    public void GameOverRestartsOrGoesHome()
    {
        Run("BeginButton", "UseSkipButton");
        Drag(true);
        Drag(false);
        Drag(false);
        Drag(false);
        // Restart resets score, lives, time and skips, even though a skip was used and a point was
        // scored.
        Run("RestButton");
        Assert.StartsWith($"[游戏中 设置] 漂浮 0 | {Item.名字} 分数 0 生命 3 时间 60 跳过 3", ExampleScene.Show());
        Drag(false);
        Drag(false);
        Drag(false);
        Run("HomepageButton", "wait 1.1");
        Assert.Equal("[主页] 漂浮 1", ExampleScene.Show());
    }

    [Fact]
    public void SoundsPlayForButtonsAndDrops()
    {
        Run("OpenHelp");
        Assert.Equal("♪ 按键", output.ToString().Trim());
        Run("BeginButton");
        Drag(true);
        Drag(false);
        // Each drop sound ends with a digit and is followed by the result sound.
        Assert.Matches(@"♪ 放下\d\s+♪ 对\s[\s\S]*♪ 放下\d\s+♪ 错\s", output.ToString());
    }

    [Fact]
    public void ExitEndsTheLoop()
    {
        Run("Exit");
        Assert.False(PlayerLoop.Running);
    }
}
