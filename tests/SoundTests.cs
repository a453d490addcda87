/*
 * Taps the sound button to switch sound off, which zeroes music and effect volume and shows
 * SoundOff, then restarts keeping saved data and taps again to restore full volume.
 */
using UnityEngine;
using Xunit;

public class SoundTests
{
    [Fact]
    public void SoundButtonSwitchesSoundOffAndOnShowsItAndKeepsItForTheNextRun()
    {
        Host.Start();
        Assert.Contains("[BtnSound SoundOn]", Host.Show());
        Assert.Null(Host.Tap("BtnSound"));
        Assert.False(StorageLocal.instance._sound);
        Assert.Equal(0f, SoundManager.GetVolume());
        Assert.Equal(0f, SoundManager.GetVolumeSFX());
        Assert.Contains("[BtnSound SoundOff]", Host.Show());

        // The restart must reload the off setting, so the second half starts from SoundOff.
        Host.Start(keepSaved: true);
        Assert.False(StorageLocal.instance._sound);
        Assert.Contains("[BtnSound SoundOff]", Host.Show());
        Assert.Null(Host.Tap("BtnSound"));
        Assert.True(StorageLocal.instance._sound);
        Assert.Equal(1f, SoundManager.GetVolume());
        Assert.Equal(1f, SoundManager.GetVolumeSFX());
        Assert.Contains("[BtnSound SoundOn]", Host.Show());
        // Neither run may record an engine exception.
        Assert.Empty(EngineHost.Exceptions);
    }
}
