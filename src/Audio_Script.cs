using UnityEngine;

/// <summary>
/// Each method plays one source. AudioSource.Play restarts a clip that is already playing, so quick
/// repeated calls cut a sound short rather than layer it.
/// </summary>
public class Audio_Script : MonoBehaviour {
	//The sounds, one AudioSource each, assigned on the AudioManager object
	public AudioSource WarDrums;
	public AudioSource YouLostSound;
	public AudioSource MeleeSwingSound;
	public AudioSource ExplosionSound;
	public AudioSource BlowWeapSound;
	public AudioSource OutofAmmoSound;
	public AudioSource ShotgunSound;
	public AudioSource SniperSound;
	public AudioSource BladeSound;
	public AudioSource HarpSound;
	public AudioSource GetHimSound;
	public AudioSource PlayerHurtSound;
	public AudioSource EnemyHurtSound;

	//Set to false by TD_LevelManager when the game goes back to the main menu
	public bool playRandom_Z_Audio;

	void Start () {
		//Keep the AudioManager when switching scenes
		DontDestroyOnLoad(gameObject);
	}//END OF START METHOD*************************

	public void Play_WarDrums () {
		WarDrums.Play();
	}//END OF METHOD

	public void Play_YouLostSound () {
		YouLostSound.Play();
	}//END OF METHOD

	public void Play_MeleeSwingSound () {
		MeleeSwingSound.Play();
	}//END OF METHOD

	public void Play_ExplosionSound () {
		ExplosionSound.Play();
	}//END OF METHOD

	public void Play_BlowWeapSound () {
		BlowWeapSound.Play();
	}//END OF METHOD

	public void Play_OutofAmmoSound () {
		OutofAmmoSound.Play();
	}//END OF METHOD

	public void Play_ShotgunSound () {
		ShotgunSound.Play();
	}//END OF METHOD

	public void Play_SniperSound () {
		SniperSound.Play();
	}//END OF METHOD

	public void Blade_Play () {
		BladeSound.Play();
	}//END OF METHOD

	public void HarpSound_Play () {
		HarpSound.Play();
	}//END OF METHOD

	public void Play_GetHim () {
		GetHimSound.Play();
	}//END OF METHOD

	public void PlayerHurt () {
		PlayerHurtSound.Play();
	}//END OF METHOD

	public void EnemyHurt () {
		EnemyHurtSound.Play();
	}//END OF METHOD
}//END OF AUDIO SCRIPT
