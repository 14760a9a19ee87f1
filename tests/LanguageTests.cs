/*
 * Checks the language choice. A persistent KeepLeanguege object holds it, and ChangeLeanguage
 * flips which of the Korean- or English-tagged objects is shown and stores the choice in
 * PlayerPrefs under "IsEnglish". Objects built after a scene load must show the stored language.
 * The load removes the earlier objects but not KeepLan, so each test calls BuildScene again after
 * LoadScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Language.</summary>
public class LanguageTests : HostTest
{
    // A scene's language switch with one Korean and one English object; the English one starts hidden.
    static (ChangeLeanguage, GameObject, GameObject) BuildScene() =>
        (Make("Language").AddComponent<ChangeLeanguage>(), Make("Hi", "Korean"), Make("Hi", "English", active: false));

    [Fact]
    public void SwitchShowsOneLanguageSavedAcrossSceneLoads()
    {
        GameObject keepLan = Make("KeepLan");
        KeepLeanguege keep = keepLan.AddComponent<KeepLeanguege>();
        (ChangeLeanguage change, GameObject korean, GameObject english) = BuildScene();
        Host.Step(1, Frame);
        // After the first frame Korean is the starting choice.
        Assert.True(keep.iskorea);
        keep.Change();
        Assert.True(keep.isEnglish && !keep.iskorea);

        change.SwitchLanguage();
        Assert.True(english.activeSelf);
        Assert.False(korean.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("IsEnglish"));
        change.SwitchLanguage();
        Assert.True(korean.activeSelf);
        Assert.False(english.activeSelf);
        // The default of 1 makes this pass only if a zero was actually stored, not if the key was
        // missing.
        Assert.Equal(0, PlayerPrefs.GetInt("IsEnglish", 1));

        // A third switch leaves English stored, so the scene rebuilt after the load must start on
        // English.
        change.SwitchLanguage();
        SceneManager.LoadScene("1__MAIN__");
        Host.Step(1, Frame);
        Assert.True(korean == null && keepLan != null);
        (change, korean, english) = BuildScene();
        Host.Step(1, Frame);
        Assert.True(english.activeSelf);
        Assert.False(korean.activeSelf);
    }

    [Fact]
    public void WithNothingSavedASceneLoadShowsKorean()
    {
        Make("KeepLan").AddComponent<KeepLeanguege>();
        SceneManager.LoadScene("1__MAIN__");
        Host.Step(1, Frame);
        (_, GameObject korean, GameObject english) = BuildScene();
        // English is forced visible so the assertion proves the scene itself corrects it back to
        // Korean when nothing has been stored.
        english.SetActive(true);
        Host.Step(1, Frame);
        Assert.True(korean.activeSelf);
        Assert.False(english.activeSelf);
    }
}
