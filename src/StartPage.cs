/*
 * Runs the start menu. On scene start it restores the level images, the music state and the title
 * text from PlayerPrefs, and reopens the shop if an ad page was opened earlier. Button handlers
 * open the help, shop and ad pages through GeneralBll.Show, record the chosen prop, toggle music
 * and enter levels. Closing a page takes two steps: HidePage starts the change and stores the
 * page, and Update hides it once its CanvasGroup alpha reaches 0.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class StartPage : MonoBehaviour
{
    public Button[] CheckButton;//按钮数组
    public GameObject[] PageObject;//各个页面Gamobject数组,0.游戏规则 1.商店 2.广告
    public Sprite ImageCheck;//选中的关卡图片
    public AudioSource Audio;//声音组件
    public Button MusicButton;//音乐按钮
    public Sprite[] MusicImage;//开启和关闭音乐按钮 0.关闭  1开启
    public GameObject[] propsAndTitle;//0.道具  1.标题
    /// <summary>
    /// Update reads GameShow only while this flag is true.
    /// </summary>
    private bool _isHide;//用来延缓页面关闭
    private GameObject GameShow; //需要展示和需要关闭的页面

    

    // Use this for initialization
    void Start()
    {        
        //页面开始运行，加载
        GeneralBll.Page_start();
        //根据关卡信息设置图片
        GeneralBll.ShowCheck(PlayerPrefs.GetInt("CheckPoint"), CheckButton, ImageCheck);
        //查看音乐开关是否打开
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            GeneralBll.MusicState(Audio, MusicButton, MusicImage[1]);
        }
        GeneralBll.Number_text(propsAndTitle[1].GetComponent<Text>());
        //当广告回调返回跳转道具商店后查看广告是否播放完成，完成给道具
        if (PlayerPrefs.GetInt("ChooseAdv") == 1) //0:没看过广告，1未看完，2看完
        {
            // A value of 1 is only written by AdvShow, so returning to this scene after opening
            // the ad page lands in the shop.
            ShopShow(propsAndTitle[0]);
            // Setting 2 keeps the shop from reopening on the next Start.
            PlayerPrefs.SetInt("ChooseAdv", 2);
        }
    }
    /// <summary>
    /// 规则页面Show
    /// </summary>
    public void HelpShow(GameObject gameObject)
    {        
        GeneralBll.Show(PageObject[0], Audio);
        GeneralBll.VersionShow(gameObject);
    }
    /// <summary>
    /// 商店页面Show
    /// </summary>
    public void ShopShow(GameObject gameObject)
    {
        
        GeneralBll.Show(PageObject[1], Audio);
        GeneralBll.Load_Props(gameObject);
    }
    /// <summary>
    /// 广告页面Show
    /// </summary>
    public void AdvShow()
    {
        GeneralBll.Show(PageObject[2], Audio);
        // Read by Start on the next load of this scene to route back to the shop.
        PlayerPrefs.SetInt("ChooseAdv", 1);
    }
    /// <summary>
    /// 选择道具后的操作
    /// </summary>
    public void ChooseProps(GameObject gameobject)
    {
        //查看页面上是否超出所携带的道具
        if (GeneralBll.Numeric_comparison_Props(gameobject.name))
        {
            // The checks run in order and each returns early: carry limit first, then ad-only
            // props, then normal selection.
            GeneralBll.Show(propsAndTitle[3], Audio);
            return;
        }
        //查看选择的元素是否为看广告才显示
        if (GeneralBll.ChooseProps_IsHide(gameobject))
        {
            AdvShow();
            return;
        }
        //改变道具颜色
        if (GeneralBll.ChooseProps_IsCurrent(gameobject))
        {
            GeneralBll.ChooseProps_IsColors(gameobject,Audio);
            // Props1 to Props4 map to the values 1 to 4; any other name leaves PeopleProps
            // unchanged.
            switch (gameobject.name)
            {
                case "Props1": PlayerPrefs.SetInt("PeopleProps", 1); break;
                case "Props2": PlayerPrefs.SetInt("PeopleProps", 2); break;
                case "Props3": PlayerPrefs.SetInt("PeopleProps", 3); break;
                case "Props4": PlayerPrefs.SetInt("PeopleProps", 4); break;
            }
        }
        
    }   
    /// <summary>
    /// 点击X关闭页面
    /// </summary>
    public void HidePage(GameObject gameobject)
    {
        GeneralBll.HideChange(gameobject, Audio);
        GameShow = gameobject;
        // Set after GameShow is stored, so Update never reads a page that was not assigned.
        _isHide = true;
    }
    /// <summary>
    /// 当多页面关闭时需要下一页不受影响
    /// </summary>
    public void NowHide(GameObject gameobject)
    {
        Assets.DRASAVEL._Script._Dal.GeneralInterface.hide_active(gameobject);
    }
    void Update()
    {
        //当前页面Alpha = 0 时关闭
        if (_isHide && GameShow.GetComponent<CanvasGroup>().alpha == 0)
        {
            // Checked every frame, so the page stays active until the fade has fully reached 0.
            GeneralBll.Hide(GameShow);
            _isHide = false;
        }
    }
    /// <summary>
    /// 音乐开关
    /// </summary>
    public void MusicState()
    {
        // Music uses image 1 when the AudioSource is enabled and image 0 when it is not, and the
        // same 1 or 0 is saved.
        if (Audio.enabled)
        {
            GeneralBll.MusicState(Audio, MusicButton, MusicImage[1]);
            PlayerPrefs.SetInt("Music", 1);
        }
        else
        {
            GeneralBll.MusicState(Audio, MusicButton, MusicImage[0]);
            PlayerPrefs.SetInt("Music", 0);
        }        
    }
    /// <summary>
    /// 进入关卡
    /// </summary>
    public void CheckPoint(GameObject gameobject)
    {
        //查询关卡是否解锁
        if (GeneralBll.Numeric_comparison_CheckPoint(gameobject))
        {
            GeneralBll.Show(propsAndTitle[2], Audio);
        }
        else
        {
            // Unlocked levels map the button name to a Pagename value and pass it to
            // GeneralBll.CheckPoint.
            GeneralBll.CheckPoint(Assets.DRASAVEL._Script._Dal.General.Query_Value(typeof(Assets._Script.General.PageEnum.Pagename), gameobject.name), gameObject,Audio);
        }
    }
    /// <summary>
    /// 正式游戏
    /// </summary>
    public void StartPageLoad()
    {
        // Passes the Game page as its int value.
        GeneralBll.StartPage_Load((int)Assets._Script.General.PageEnum.Pagename.Game, Audio);
    }
}
