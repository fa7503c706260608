using System.IO;
using System.Linq;
using rensarix.ad;
using rensarix.easy_debug;
using rensarix.loading_circle;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.GameObject;

// One class: the engine stand-in is static, so the tests run one at a time, each from a fresh scene.
public class Tests
{
    public Tests()
    {
        // Without this, prefs saved by an earlier test would change what Start restores.
        File.Delete(PlayerPrefs.path);
    }

    static void Open(string gameId = "")
    {
        Program.Scene(gameId);
        // Awake ran during AddComponent, and this one frame runs every active behaviour's Start
        // and first Update.
        Program.Frames(1);
    }

    static Image ImageOf(string name)
    {
        return Find(name).GetComponent<Image>();
    }

    static Text[] Lines()
    {
        // Children keep their order of addition, so the last element is the newest debug line.
        return Find("Debug").transform.Cast<Transform>().Select(t => t.gameObject.GetComponent<Text>()).ToArray();
    }

    [Fact]
    public void Start_FirstLaunchOpensLevelOne()
    {
        // An empty prefs file gives CheckPoint 0, which Page_start turns into 1, so only Level1
        // gets the check sprite.
        Open();
        Assert.Equal(1, PlayerPrefs.GetInt("CheckPoint"));
        Assert.Equal("check", ImageOf("Level1").sprite.name);
        Assert.Null(ImageOf("Level2").sprite);
        Assert.Equal("1", Find("Title").GetComponent<Text>().text);
    }

    [Fact]
    public void Start_RestoresLevelMusicAndReopensShopOnceAfterAd()
    {
        PlayerPrefs.SetInt("CheckPoint", 2);
        PlayerPrefs.SetInt("Music", 1);
        // Music 1 starts with sound off. ChooseAdv 1 makes Start reopen the shop and save 2, so
        // the second Open, reading 2 from the same file, leaves the shop closed.
        PlayerPrefs.SetInt("ChooseAdv", 1);
        Open();
        Assert.Equal("check", ImageOf("Level2").sprite.name);
        Assert.Null(ImageOf("Level3").sprite);
        Assert.Equal("2", Find("Title").GetComponent<Text>().text);
        Assert.False(Find("Canvas").GetComponent<AudioSource>().enabled);
        Assert.True(Find("Shop").activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("ChooseAdv"));
        Open();
        Assert.False(Find("Shop").activeSelf);
    }

    [Fact]
    public void HelpShow_FadesInWithVersion()
    {
        Open();
        // Sent directly rather than through Click, whose 700 frames would finish the fade before
        // the mid-fade check.
        Find("Canvas").SendMessage("HelpShow", Find("Version"));
        Program.Frames(2);
        // After two frames the fade has started but not ended, so alpha lies strictly between 0
        // and 1.
        Assert.InRange(Find("Help").GetComponent<CanvasGroup>().alpha, 0.01f, 0.99f);
        Program.Frames(30);
        Assert.Equal(1, Find("Help").GetComponent<CanvasGroup>().alpha);
        Assert.Equal(Application.version, Find("Version").GetComponent<Text>().text);
    }

    [Fact]
    public void ShopShow_MarksSavedProp()
    {
        // With PeopleProps 3, Colors makes Props3 green and its siblings white.
        PlayerPrefs.SetInt("PeopleProps", 3);
        Open();
        Program.Click("Canvas", "ShopShow", "Props");
        Assert.True(Find("Shop").activeInHierarchy);
        Assert.Equal(Color.green, ImageOf("Props3").color);
        Assert.Equal(Color.white, ImageOf("Props2").color);
    }

    [Fact]
    public void ChooseProps_NotCarriedAdOnlyAndOther()
    {
        // With CheckPoint 2, Props3 (3 > 2) shows NotCarried. Props1, tagged Adv while ChooseAdv
        // is 0, opens the ad page and leaves PeopleProps at 0. Props2 passes both checks and is
        // saved.
        PlayerPrefs.SetInt("CheckPoint", 2);
        Open();
        Program.Click("Canvas", "ChooseProps", "Props3");
        Assert.True(Find("NotCarried").activeSelf);
        Program.Click("Canvas", "ChooseProps", "Props1");
        Assert.True(Find("Adv").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("PeopleProps"));
        Program.Click("Canvas", "ChooseProps", "Props2");
        Assert.Equal(2, PlayerPrefs.GetInt("PeopleProps"));
        Assert.Equal(Color.green, ImageOf("Props2").color);
        // After the ad the ad-only prop is chosen like any other.
        PlayerPrefs.SetInt("ChooseAdv", 2);
        Program.Click("Canvas", "ChooseProps", "Props1");
        Assert.Equal(1, PlayerPrefs.GetInt("PeopleProps"));
        Assert.Equal(Color.white, ImageOf("Props2").color);
        // The chosen prop clicked again changes nothing.
        ImageOf("Props1").color = Color.red;
        Program.Click("Canvas", "ChooseProps", "Props1");
        Assert.Equal(Color.red, ImageOf("Props1").color);
    }

    [Fact]
    public void AdvShow_OpensAndSavesChooseAdv()
    {
        Open();
        Program.Click("Canvas", "AdvShow");
        // Click's 700 frames let the fade reach exactly 1, because the fade ends on its end value.
        Assert.Equal(1, Find("Adv").GetComponent<CanvasGroup>().alpha);
        Assert.Equal(1, PlayerPrefs.GetInt("ChooseAdv"));
    }

    [Fact]
    public void HidePage_FadesOutThenDeactivates()
    {
        Open();
        Program.Click("Canvas", "HelpShow", "Version");
        // HidePage only fades, and StartPage.Update deactivates the page once the fade is done, so
        // after two frames it is still active.
        Find("Canvas").SendMessage("HidePage", Find("Help"));
        Program.Frames(2);
        Assert.True(Find("Help").activeSelf);
        Assert.InRange(Find("Help").GetComponent<CanvasGroup>().alpha, 0.01f, 0.99f);
        Program.Frames(30);
        Assert.False(Find("Help").activeSelf);
    }

    [Fact]
    public void NowHide_DeactivatesAtOnce()
    {
        Open();
        Program.Click("Canvas", "HelpShow", "Version");
        // No frames run after the message, so the deactivation must happen within the call itself.
        Find("Canvas").SendMessage("NowHide", Find("Help"));
        Assert.False(Find("Help").activeSelf);
    }

    [Fact]
    public void MusicState_SwitchesSoundSpriteAndSaves()
    {
        Open();
        // The first click disables the sound, shows the second MusicImage sprite, named on, and
        // saves Music 1, and the second click reverses all three.
        Program.Click("Canvas", "MusicState");
        Assert.False(Find("Canvas").GetComponent<AudioSource>().enabled);
        Assert.Equal("on", ImageOf("Music").sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Program.Click("Canvas", "MusicState");
        Assert.True(Find("Canvas").GetComponent<AudioSource>().enabled);
        Assert.Equal("off", ImageOf("Music").sprite.name);
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
    }

    [Fact]
    public void CheckPoint_LockedShowsNoticeOpenLoadsScene()
    {
        Open();
        // Level2 parses to 2, above CheckPoint 1, so Locked opens and no scene loads. Level1 loads
        // scene 1 and deactivates the canvas.
        Program.Click("Canvas", "CheckPoint", "Level2");
        Assert.True(Find("Locked").activeSelf);
        Assert.Null(SceneManager.loadedScene);
        Program.Click("Canvas", "CheckPoint", "Level1");
        Assert.Equal(1, SceneManager.loadedScene);
        Assert.False(Find("Canvas").activeSelf);
    }

    [Fact]
    public void StartPageLoad_LoadsGame()
    {
        Open();
        Program.Click("Canvas", "StartPageLoad");
        Assert.Equal(0, SceneManager.loadedScene);
    }

    [Fact]
    public void Ad_RaisesEachResultOncePerClick()
    {
        // A non-empty game id lets the ad stub initialize, and its Show reports Finished, so two
        // clicks must give exactly two completed lines.
        Open("1234567");
        Program.Click("Adv", "on_show_ad_btn_click");
        Program.Click("Adv", "on_show_ad_btn_click");
        Assert.Equal(2, Lines().Count(l => l.text.Contains("completed")));
        Ad_control.instance.HandleShowResult(ShowResult.Skipped);
        Assert.Contains("skipped", Lines().Last().text);
        Ad_control.instance.HandleShowResult(ShowResult.Failed);
        Assert.Contains("failed", Lines().Last().text);
    }

    [Fact]
    public void Ad_FailsAfterTimeoutWithSpinnerMeanwhile()
    {
        // The empty game id leaves ads uninitialized. 590 frames are about 9.8 s, short of the 10
        // s timeout, so the spinner is still up and the last line is still Test's world. 100 more
        // frames bring the total to 11.5 s, past it.
        Open();
        Find("Adv").SendMessage("on_show_ad_btn_click", null);
        Program.Frames(590);
        Assert.True(Find("Circle").activeSelf);
        Assert.Equal("world", Lines().Last().text);
        Program.Frames(100);
        Assert.False(Find("Circle").activeSelf);
        Assert.Contains("failed", Lines().Last().text);
    }

    [Fact]
    public void Debug_LinesFromTestWithColourByType()
    {
        Open();
        Program.Click("Debug", "OnClickBtn", "Music");
        Program.Click("Debug", "OnAddStrClick");
        DebugControl.Instance.AddOneDebug("e", ColorType.error, 10);
        DebugControl.Instance.AddOneDebug("n", ColorType.normal, 10);
        // hello and world come from Test's strs at Start. Music is the selected object's name, and
        // the second hello comes from OnAddStrClick.
        Assert.Equal(new[] { "hello", "world", "Music", "hello", "e", "n" }, Lines().Select(l => l.text));
        // The first line was written with Test's size of 20.
        Assert.Equal(20, Lines()[0].fontSize);
        // The lines after the first three are: hello in yellow from Test's warn type, then e in
        // red, then n in white.
        Assert.Equal(new[] { Color.yellow, Color.red, Color.white }, Lines().Skip(3).Select(l => l.color));
    }

    [Fact]
    public void Fades_SpinnerShowAndHideDestroying()
    {
        Open();
        GameObject circle = Find("Circle");
        Loading_circle.waiting();
        Program.Frames(30);
        Assert.Equal(1, circle.GetComponent<CanvasGroup>().alpha);
        Loading_circle.wait_over();
        Program.Frames(30);
        Assert.False(circle.activeSelf);
        MonoBehaviour loading = Find("Loading").GetComponent<Loading_circle>();
        // Unlike waiting and wait_over, show and hide are started directly on the Loading
        // behaviour.
        loading.StartCoroutine(Canvas_group_fade.show(circle));
        Program.Frames(30);
        Assert.True(circle.activeSelf);
        loading.StartCoroutine(Canvas_group_fade.hide(circle));
        Program.Frames(30);
        // hide without true only deactivates Circle. With true it is destroyed, and the stub's
        // Destroy removes it from the list Find searches.
        Assert.NotNull(Find("Circle"));
        loading.StartCoroutine(Canvas_group_fade.hide(circle, true));
        Program.Frames(30);
        Assert.Null(Find("Circle"));
    }
}
