using UnityEngine;
using Xunit;

public class SoundTests
{
    [Fact]
    public void SoundButtonSwitchesSoundOffAndOnAndKeepsIt()
    {
        Host.Start();
        Assert.Null(Host.Tap("BtnSound"));
        Assert.False(StorageLocal.instance._sound);
        Assert.Equal(0f, SoundManager.GetVolume());
        Assert.Equal(0f, SoundManager.GetVolumeSFX());
        Assert.Equal(0, PlayerPrefs.GetInt("sound-", 1));

        Assert.Null(Host.Tap("BtnSound"));
        Assert.True(StorageLocal.instance._sound);
        Assert.Equal(1f, SoundManager.GetVolume());
        Assert.Equal(1f, SoundManager.GetVolumeSFX());
        Assert.Empty(EngineHost.Exceptions);
    }
}
