using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Job 13: language.</summary>
public class LanguageTests : HostTest
{
    [Fact]
    public void SwitchShowsOneLanguageSavedAcrossSceneLoads()
    {
        GameObject korean = null, english = null;
        SceneManager.sceneLoaded += (scene, mode) => (korean, english) = (Make("Hi", "Korean"), Make("Hi", "English"));
        GameObject keepLan = Make("KeepLan");
        KeepLeanguege keep = keepLan.AddComponent<KeepLeanguege>();
        ChangeLeanguage change = keepLan.AddComponent<ChangeLeanguage>();
        Host.Step(1, Frame);
        Assert.True(keep.iskorea);
        keep.Change();
        Assert.True(keep.isEnglish && !keep.iskorea);
        SceneManager.LoadScene("1__MAIN__");
        Host.Step(1, Frame);
        Assert.True(korean.activeSelf && keepLan != null);
        Assert.False(english.activeSelf);

        change.SwitchLanguage();
        Assert.True(english.activeSelf);
        Assert.False(korean.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("IsEnglish"));
        change.SwitchLanguage();
        Assert.True(korean.activeSelf);
        Assert.False(english.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("IsEnglish", 1));

        change.SwitchLanguage();
        SceneManager.LoadScene("1__MAIN__");
        Host.Step(1, Frame);
        Assert.True(english.activeInHierarchy);
        Assert.False(korean.activeSelf);
    }
}
