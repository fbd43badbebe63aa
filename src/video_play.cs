/*
 * Plays one of six video clips, picked by the integer saved under the "video_v" player preference.
 * Update then watches playback and loads the "Menu" scene once the frame index reaches the clip's
 * last frame. back() loads the same scene at any time, whether or not anything is playing.
 */
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.SceneManagement;

public class video_play : MonoBehaviour {
    public VideoClip v1;
    public VideoClip v2;
    public VideoClip v3;
    public VideoClip v4;
    public VideoClip v5;
    public VideoClip v6;
    public VideoPlayer videoplayer;

	// Use this for initialization
	void Start () {
	    
	    // GetInt returns 0 for a missing key. With no key, or with any value outside 1 to 6, no
	    // clip is set and nothing plays. In that case only back() leaves the scene.
	    if(PlayerPrefs.GetInt("video_v")==1)
	    {
        videoplayer.clip = v1;
        videoplayer.Play();
        }else if(PlayerPrefs.GetInt("video_v")==2)

        {
        videoplayer.clip = v2;
        videoplayer.Play();
        }else if(PlayerPrefs.GetInt("video_v")==3)

        {
        videoplayer.clip = v3;
        videoplayer.Play();
        }else if(PlayerPrefs.GetInt("video_v")==4)

        {
        videoplayer.clip = v4;
        videoplayer.Play();
        }else if(PlayerPrefs.GetInt("video_v")==5)

        {
        videoplayer.clip = v5;
        videoplayer.Play();
        }else if(PlayerPrefs.GetInt("video_v")==6)

        {
        videoplayer.clip = v6;
        videoplayer.Play();
        }
	}
	
	// Update is called once per frame
	void Update () {
	    if(videoplayer.isPlaying)
	    {
	        if(videoplayer.frame >= (long)videoplayer.frameCount - 1)

{
	            SceneManager.LoadScene("Menu");
	        }
	    }
	}

 public  void back()
{
  SceneManager.LoadScene("Menu");
}
}
