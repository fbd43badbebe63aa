/*
 * Plays one of six videos chosen from the saved integer setting "video_v", then hands control back
 * to the menu. Awake sets the video path before Start runs, so the path is already in place when
 * playback begins. Start finds the menu and loading objects by name and, one second later, starts
 * playback, hides the menu and grows the video view. When the player reports it has finished, or
 * the user clicks once playback has begun, show_menu stops the video, shrinks its view, shows the
 * menu and removes the parent object. Escape quits at any time.
 */
using UnityEngine;

namespace RenderHeads.Media.AVProVideo.Demos
{
public class SampleApp : MonoBehaviour
{  
    public MediaPlayer _MediaPlayer;
    public GameObject video;
    public GameObject menu;
    public GameObject video_load;
    /// <summary>
    /// Stays false until change_vodeo runs, so clicks during the first second cannot return to the
    /// menu.
    /// </summary>
    bool play_star;

    string[] vedio_name = { "gcsj.mp4", "slcl.mp4", "lrsm.mp4", "sswc.mp4", "tlys.mp4", "xglx.mp4" };
    private void Awake()
    {
        print("123214: "+ PlayerPrefs.GetInt("video_v"));

        // Values 1 to 6 pick the matching entry; for example, 3 selects index 2. Any other value,
        // including the 0 that GetInt returns for a missing key, keeps the path already on the
        // player.
        if (PlayerPrefs.GetInt("video_v") == 1)
        {
            _MediaPlayer.m_VideoPath = vedio_name[0];
        }
        else if (PlayerPrefs.GetInt("video_v") == 2)
        {
            _MediaPlayer.m_VideoPath = vedio_name[1];
        }
        else if (PlayerPrefs.GetInt("video_v") == 3)
        {
            _MediaPlayer.m_VideoPath = vedio_name[2];
        }
        else if (PlayerPrefs.GetInt("video_v") == 4)
        {
            _MediaPlayer.m_VideoPath = vedio_name[3];
        }
        else if (PlayerPrefs.GetInt("video_v") == 5)
        {
            _MediaPlayer.m_VideoPath = vedio_name[4];
        }
        else if (PlayerPrefs.GetInt("video_v") == 6)
        {
            _MediaPlayer.m_VideoPath = vedio_name[5];
        }
        
    }
    /// <summary>
    /// Invoked by name from Start, so renaming this method breaks the Invoke string.
    /// </summary>
    void change_vodeo()
    {
        _MediaPlayer.Play();
        // A zero scale hides the loading object while leaving it active.
        video_load.transform.localScale = new Vector3(0, 0, 0);
        menu.SetActive(false);
        play_star = true;
        if(video!=null)
        iTween.ScaleTo(video, new Vector3(1, 1, 1), 1f);

    }

    private void Start()
    {
        play_star = false;
        // These lookups replace any inspector-assigned objects, and GameObject.Find only returns
        // active objects.
        menu = GameObject.Find("menus");
        video_load = GameObject.Find("video_load");
        Invoke("change_vodeo", 1f);

       

        if (_MediaPlayer != null)
        {
            _MediaPlayer.Events.AddListener(OnMediaPlayerEvent);
        }
    }



    public void OnMediaPlayerEvent(MediaPlayer mp, MediaPlayerEvent.EventType et, ErrorCode errorCode)
    {
        switch (et)
        {
            case MediaPlayerEvent.EventType.ReadyToPlay:
                break;
            case MediaPlayerEvent.EventType.Started:
                break;
            case MediaPlayerEvent.EventType.FirstFrameReady:
                break;
            case MediaPlayerEvent.EventType.MetaDataReady:
                break;
            // Only this event changes state; every event, including those ignored here, is still
            // logged by AddEvent.
            case MediaPlayerEvent.EventType.FinishedPlaying:
                show_menu();
                break;
        }

        AddEvent(et);
    }

    private void AddEvent(MediaPlayerEvent.EventType et)
    {
        Debug.Log("[SimpleController] Event: " + et.ToString());
    }
    public void show_menu()
    {
        play_star = false;
        _MediaPlayer.Stop();
        iTween.ScaleTo(video, new Vector3(0, 0, 0), 0.5f);
        // The 1.1 second delay outlasts the 0.5 second shrink, so the animation finishes before
        // the parent, and this component with it, is destroyed.
        Destroy(gameObject.transform.parent.gameObject, 1.1f);
       
        menu.SetActive(true);
        MainMenu_Log._instance.show_fx_butterflies();
    }
    void Update()
    {
        // GetKeyDown fires only on the frame the button goes down, so holding the button does not
        // repeat.
        if (Input.GetKeyDown(KeyCode.Mouse0) && play_star)
        { 
           show_menu();
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }


}
}
