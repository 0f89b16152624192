/*
 * Plays the game's sound from three AudioSources that it adds to its own GameObject, one each for
 * cell clicks, buttons and looping background music, and exposes itself through a static Instance.
 * A single flag gates all playback.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake, so it can be used only after this component has awoken.
    /// </summary>
    public static MusicManager Instance;

    private AudioSource cellSource;
    private AudioSource btnSource;
    private AudioSource bgmSource;

    private bool isPlaySound = true;
    public bool IsPlaySound
    {
        set
        {
            isPlaySound = value;
            // Turning sound off stops all three sources; turning it on restarts only the
            // background music.
            if(!isPlaySound)
            {
                cellSource.Stop();
                btnSource.Stop();
                bgmSource.Stop();
            }
            else
            {
                PlayMusic(SoundType.SoundType_bgm);
            }
        }
        get
        {
            return isPlaySound;
        }
    }

    void Awake()
    {
        Instance = this;
        cellSource = gameObject.AddComponent<AudioSource>();
        btnSource = gameObject.AddComponent<AudioSource>();
        bgmSource = gameObject.AddComponent<AudioSource>();

        bgmSource.loop = true;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PlayMusic(SoundType type)
    {
        if (isPlaySound == false)
        {
            return;
        }

        switch(type)
        {
            case SoundType.SoundType_cell:
                AudioClip cellClip = Resources.Load<AudioClip>("sound/click");
                cellSource.clip = cellClip;
                cellSource.Play();
                break;
            // Button and refresh sounds have no clip here, so these cases do nothing.
            case SoundType.SoundType_btn:
                break;
            case SoundType.SoundType_refresh:
                break;
            case SoundType.SoundType_bgm:
                // The isPlaying check keeps repeated calls from restarting the track from its
                // beginning.
                if(!bgmSource.isPlaying)
                {
                    AudioClip bgmClip = Resources.Load<AudioClip>("sound/bgm_1");
                    bgmSource.clip = bgmClip;
                    bgmSource.Play();
                }
                break;
        }

    }
}
