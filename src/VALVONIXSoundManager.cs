using UnityEngine;

/// <summary>
/// Music loops on one source, effects play on another, and the clock's ticking loops on a third for
/// as long as the clock keeps asking for it.
/// </summary>
public class VALVONIXSoundManager : VALVONIXSingletonClass<VALVONIXSoundManager>
{
	public AudioClip mMainMenuMusic;
	public AudioClip mGameMusic;
	public AudioClip mButtonSound1;
	public AudioClip mTileTouch;
	public AudioClip mFoundPath;
	public AudioClip mGameOver;
	public AudioClip mTimeTicking;

	[HideInInspector]
	public AudioSource mMusicSource;
	[HideInInspector]
	public AudioSource mSFXSource;
	[HideInInspector]
	public AudioSource mTickSource;

	// Seconds the ticking goes on without being asked for again.
	private float mTickHoldTime;

	public override void Awake ()
	{
		base.Awake ();
		mMusicSource = gameObject.AddComponent<AudioSource> ();
		mMusicSource.loop = true;
		mSFXSource = gameObject.AddComponent<AudioSource> ();
		mTickSource = gameObject.AddComponent<AudioSource> ();
		mTickSource.loop = true;
		mTickSource.clip = mTimeTicking;

		// Nothing else sets these before the pause panel flips them, so sound starts on.
		VALVONIXGameManager.mGIsMusicOn = true;
		VALVONIXGameManager.mGIsSFXOn = true;
	}

	public void playMainMenuBackgroundMusic ()
	{
		playMusic (mMainMenuMusic);
	}

	public void playGameBackgroundMusic ()
	{
		playMusic (mGameMusic);
	}

	private void playMusic (AudioClip clip)
	{
		if (mMusicSource.clip == clip && mMusicSource.isPlaying) {
			return;
		}
		mMusicSource.clip = clip;
		mMusicSource.Play ();
	}

	public void playButtonSound1 ()
	{
		mSFXSource.PlayOneShot (mButtonSound1);
	}

	public void playTileTouch ()
	{
		mSFXSource.PlayOneShot (mTileTouch);
	}

	public void playFoundPath ()
	{
		mSFXSource.PlayOneShot (mFoundPath);
	}

	public void playGameOver ()
	{
		mSFXSource.PlayOneShot (mGameOver);
	}

	/// <summary>
	/// Called every frame of the last seconds, so the tick starts only when it is not already
	/// playing, and ends once the calls stop.
	/// </summary>
	public void playTimeTicking ()
	{
		mTickHoldTime = 0.5f;
		if (!mTickSource.isPlaying) {
			mTickSource.Play ();
		}
	}

	public void stopTimeTicking ()
	{
		mTickSource.Stop ();
	}

	void Update ()
	{
		if (mTickSource.isPlaying) {
			mTickHoldTime -= Time.deltaTime;
			if (mTickHoldTime <= 0) {
				mTickSource.Stop ();
			}
		}
	}

	public void turnOnBGMMusic ()
	{
		mMusicSource.mute = false;
	}

	public void turnOffBGMMusic ()
	{
		mMusicSource.mute = true;
	}

	public void turnOnSFXVolume ()
	{
		mSFXSource.mute = false;
		mTickSource.mute = false;
	}

	public void TurnOffSFXVolume ()
	{
		mSFXSource.mute = true;
		mTickSource.mute = true;
	}
}
