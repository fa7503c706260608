/*
 * Wraps Unity Ads to play one rewarded video and report how it ended. Awake publishes the
 * component as a static instance and swaps in the Android game id. Start initializes the ad
 * service and builds ShowOptions whose resultCallback is HandleShowResult. show_ad opens the
 * waiting indicator and starts a coroutine that polls every ad_interval_time until the placement
 * is ready or timeout is reached. The outcome is raised through completed_event, skipped_event or
 * failed_event, and callers clear earlier subscribers with remove_all_self_event before adding
 * their own.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

namespace rensarix.ad
{
    public class Ad_control : MonoBehaviour {
        /// <summary>
        /// Set in Awake, so the last Ad_control to wake is the one callers reach.
        /// </summary>
        public static Ad_control instance;

        [Header("testMode")]
        private bool testMode = false;
        [Header("gameId")]
        public string gameId = string.Empty;
        [Header("placementId")]
        public string placementId = "rewardedVideo";
        [Header("timeout Unit:(int)second")]
        private float timeout = 10; // 10 second
        
        private float ad_interval_time = 0.5f; //0.5秒检查一下
        private ShowOptions options;// ad 需要使用存放回调方法返回值的类 ShowOptions

        private float timeout_timer;// 回调超时记时器

        public event Handler completed_event;
        public event Handler skipped_event;
        public event Handler failed_event;

        void Awake()
        {
            instance = this;
            // 根据平台判断 gameId
            if (Application.platform == RuntimePlatform.Android)
            {
                // Android 
                gameId = "YOUR_ANDROID_GAME_ID";
            }
        }

        // Use this for initialization
        void Start ()
        {
            // init ad control
            Advertisement.Initialize(gameId, testMode);
            // Built once here and reused by every Show call, so show_ad must not run before Start.
            options = new ShowOptions();

            // add call back for ad result
            options.resultCallback = HandleShowResult;
        }

        /// <summary>
        /// 对外调用显示广告视频
        /// </summary>
        public void show_ad()
        {
            // Reset so each request gets the full timeout; the coroutine closes the waiting
            // indicator on both the success path and the timeout path.
            timeout_timer = 0;
            loading_circle.Loading_circle.waiting();
            StartCoroutine(show_video_async());
        }

        /// <summary>
        /// 显示广告的协程
        /// </summary>
        /// <returns>The video async.</returns>
        IEnumerator show_video_async() {
            // Readiness is checked before the timeout, so an ad that becomes ready on the last
            // poll still shows.
            if (Advertisement.isInitialized && Advertisement.IsReady(placementId)) {
                Advertisement.Show(placementId, options);
                loading_circle.Loading_circle.wait_over();
                yield return null;
            }
            else if (timeout_timer >= timeout)
            {
                loading_circle.Loading_circle.wait_over();
                failed_event();
                yield return null;
            }
            else
            {
                timeout_timer += ad_interval_time;
                yield return new WaitForSeconds(ad_interval_time);
                // Retries by starting a fresh copy of this coroutine after the wait instead of
                // looping, and the current copy then ends.
                StartCoroutine(show_video_async());
            }
        }

        // 回调方法 ShowResult 枚举
        public void HandleShowResult(ShowResult result)
        {
            // Exactly one of the three events fires for each result, chosen by the ShowResult the
            // ad service passes back.
            if (result == ShowResult.Finished)
            {
                completed_event();
            }
            else if (result == ShowResult.Skipped)
            {
                skipped_event();

            }
            else if (result == ShowResult.Failed)
            {
                failed_event();
            }
        }

        // call me before use show ad button
        public void remove_all_self_event()
        {
            if (completed_event != null)
            {
                // GetInvocationList returns a snapshot array, so removing handlers while iterating
                // it does not disturb the loop, and the event is empty afterwards.
                System.Delegate[] ds = completed_event.GetInvocationList();
                foreach(System.Delegate d in ds)
                {
                    completed_event -= d as Handler;
                }
            }
            if (skipped_event != null)
            {
                System.Delegate[] ds = skipped_event.GetInvocationList();
                foreach (System.Delegate d in ds)
                {
                    skipped_event -= d as Handler;
                }
            }
            if (failed_event != null)
            {
                System.Delegate[] ds = failed_event.GetInvocationList();
                foreach (System.Delegate d in ds)
                {
                    failed_event -= d as Handler;
                }
            }
        }
	}
}
