using Assets.DRASAVEL._Script._Dal;
using Assets._Script.General;
using DG.Tweening;
using rensarix.loading_circle;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start page's rules. Saved: CheckPoint (level reached), Music, PeopleProps (chosen prop), ChooseAdv.
public static class GeneralBll
{
    // First launch: level 1 is open.
    public static void Page_start()
    {
        if (PlayerPrefs.GetInt("CheckPoint") == 0)
        {
            PlayerPrefs.SetInt("CheckPoint", 1);
        }
    }

    // The buttons of the levels reached (1..level) show sprite.
    public static void ShowCheck(int level, Button[] buttons, Sprite sprite)
    {
        for (int i = 0; i < level && i < buttons.Length; i++)
        {
            buttons[i].gameObject.GetComponent<Image>().sprite = sprite;
        }
    }

    public static void MusicState(AudioSource audio, Button button, Sprite sprite)
    {
        audio.enabled = !audio.enabled;
        button.gameObject.GetComponent<Image>().sprite = sprite;
    }

    public static void Number_text(Text title)
    {
        title.text = PlayerPrefs.GetInt("CheckPoint").ToString();
    }

    // Opens the page and fades it in.
    public static void Show(GameObject page, AudioSource audio)
    {
        audio.Play();
        page.SetActive(true);
        CanvasGroup group = page.GetComponent<CanvasGroup>();
        group.alpha = 0;
        group.DOFade(1, Canvas_group_fade.fade_time);
    }

    public static void VersionShow(GameObject obj)
    {
        obj.GetComponent<Text>().text = Application.version;
    }

    // Marks the saved prop among the children of props.
    public static void Load_Props(GameObject props)
    {
        Colors(props.transform, "Props" + PlayerPrefs.GetInt("PeopleProps"));
    }

    // True when the prop's number is above the level reached: not carried yet.
    public static bool Numeric_comparison_Props(string name)
    {
        return int.Parse(name.Replace("Props", "")) > PlayerPrefs.GetInt("CheckPoint");
    }

    // True for a prop given only after an ad, while no ad was watched.
    public static bool ChooseProps_IsHide(GameObject prop)
    {
        return prop.tag == "Adv" && PlayerPrefs.GetInt("ChooseAdv") != 2;
    }

    public static bool ChooseProps_IsCurrent(GameObject prop)
    {
        return prop.name != "Props" + PlayerPrefs.GetInt("PeopleProps");
    }

    public static void ChooseProps_IsColors(GameObject prop, AudioSource audio)
    {
        audio.Play();
        Colors(prop.transform.parent, prop.name);
    }

    // Fades the page out; StartPage.Update then hides it.
    public static void HideChange(GameObject page, AudioSource audio)
    {
        audio.Play();
        page.GetComponent<CanvasGroup>().DOFade(0, Canvas_group_fade.fade_time);
    }

    public static void Hide(GameObject page)
    {
        GeneralInterface.hide_active(page);
    }

    // True when the button's level is above the level reached: locked.
    public static bool Numeric_comparison_CheckPoint(GameObject button)
    {
        return General.Query_Value(typeof(PageEnum.Pagename), button.name) > PlayerPrefs.GetInt("CheckPoint");
    }

    public static void CheckPoint(int scene, GameObject page, AudioSource audio)
    {
        GeneralInterface.hide_active(page);
        StartPage_Load(scene, audio);
    }

    public static void StartPage_Load(int scene, AudioSource audio)
    {
        audio.Play();
        SceneManager.LoadScene(scene);
    }

    // The child named chosen is coloured as chosen, the others white.
    static void Colors(Transform parent, string chosen)
    {
        foreach (Transform child in parent)
        {
            child.gameObject.GetComponent<Image>().color = child.gameObject.name == chosen ? Color.green : Color.white;
        }
    }
}
