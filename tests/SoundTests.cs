using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundTests
{
    [Fact]
    public void SoundTogglesTheSavedSettingAndTheVolume()
    {
        Engine.Reset(Directory.CreateTempSubdirectory().FullName);
        GameObject button = new GameObject("Sound", typeof(Image));
        GameObject menu = new GameObject("Menu", typeof(AudioSource));
        soundAndMusic s = menu.AddComponent<soundAndMusic>();
        s.Soundd = s.Musicc = button.transform;
        Engine.Frame();
        s.Sound();
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(Color.grey, button.GetComponent<Image>().color);
    }
}
