using System.IO;
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void SlotOneWritesTheSaveAndLoadsThroughTheLoadingScreen()
    {
        Game.Title();
        Game.Do("call S_UIControllers ClickContinueButton", "call S_UIControllers ClickToSelectPlayerOne", "frames 47");
        Assert.True(File.Exists(Path.Combine(Game.folder, "PlayerData1.txt")));
        Assert.Equal("title", Host.sceneName);
        Game.Do("frames 2");
        Assert.Equal("asyncloading", Host.sceneName);
    }

    [Fact]
    public void NewGameReachesTownWithTheSavedMoneyAndLevel()
    {
        Game.Town();
        Assert.Equal("GameScene", Host.sceneName);
        Assert.Equal("500", Game.Text("money"));
        Assert.Equal("等级 1", Game.Text("level"));
    }
}
