using Xunit;

public class SmokeTests
{
    [Fact]
    public void Start_DateCheckKeepsTheFirstScene()
    {
        Play.Start(Scenes.First);
        Play.Do("wait 2");
        Assert.Equal("LoadGame", UnityEngine.Application.loadedLevelName);
        Assert.Equal(UnityEngine.Vector3.one, Play.Find("LoadGame").transform.localScale);
    }

    [Fact]
    public void Cover_Opens()
    {
        Play.Start("Cover");
        Play.Do("wait 1");
        Assert.Contains("[audio] playlist Cover", Play.Printed());
        Assert.Equal(1, eeGames.Widget.WidgetManager.Instance.nowStackSize);
        Play.Start("Cover");
        Play.Do("wait 1");
        Assert.Contains("[audio] playlist Cover", Play.Printed());
    }
}
