/*
 * Loads the 2__ILUSTRATE__ scene when videoPlayer reaches its end, through the loopPointReached
 * event.
 */
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using UnityEngine;

public class VideoEndSceneChanger : MonoBehaviour
{
    public VideoPlayer videoPlayer;

    void Start()
    {
        videoPlayer.loopPointReached += OnVideoEnd;
    }

    void OnVideoEnd(VideoPlayer vp)
    {
        SceneManager.LoadScene("2__ILUSTRATE__");
    }
}
