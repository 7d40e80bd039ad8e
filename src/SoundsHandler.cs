/*
 * Plays all game audio through one instance that persists across scenes and is reached through
 * Instance. It drives background music, switched by OnChangeBGSound and faded with iTween,
 * one-shot effects dispatched by OnPlayEffect, vehicle door clips and a blast sound. Volumes
 * follow the persisted on/off flag in StaticVariables.iSoundStatus, which is read on Awake and
 * flipped by ChangeSoundState.
 */
using UnityEngine;

public class SoundsHandler : MonoBehaviour {

	
	public static SoundsHandler Instance = null;

	public AudioSource _BGSoundsource,_EffectsSoundssource,VehicleSoundSource,BlastSource;
	
	public AudioClip[] _BGSounds;

	public AudioClip _ButtonSound,_LFSound,_LCSound,_LF_RESUMESound,_ArrowPull,_ArrowRelease;

	public AudioClip[] _ArrowHit;

	public AudioClip _VehicleDoorOpen, _VehicleDoorClose;
	
	private float BGVolume = 0.5f;
	
	private eBGSoundSource mState  = eBGSoundSource.NOSound;

	void Awake() {
		// Kept across scene loads; a second copy in a later scene removes itself, so the first
		// stays the only handler.
		if(Instance != null){
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(this);
		SetSoundOnAwake();
	}
	
	/// <summary>
	/// Flips the flag between 1 and 0 and writes it straight into the effect, vehicle, background
	/// and listener volumes, so turning it off mutes all of them at once.
	/// </summary>
	public void ChangeSoundState(){
		if(StaticVariables.iSoundStatus == 1){
			StaticVariables.iSoundStatus = 0;
		}else{
			StaticVariables.iSoundStatus = 1;
		}
		_EffectsSoundssource.volume = StaticVariables.iSoundStatus;
		VehicleSoundSource.volume = StaticVariables.iSoundStatus;
		updateVolumeItween(StaticVariables.iSoundStatus);
		AudioListener.volume =StaticVariables.iSoundStatus;
	}
	
	void SetSoundOnAwake(){
		_EffectsSoundssource.volume = StaticVariables.iSoundStatus;
		BGVolume = Mathf.Min(StaticVariables.iSoundStatus,1);
		updateVolumeItween(BGVolume);
	}
	
	public void OnChangeBGSound(eBGSoundSource mSource){

		// Asking for the track that is already chosen returns early, so repeated calls do not
		// restart the music.
		if(mState == mSource){
			return;
		}
	
		mState = mSource;
	
		if(mSource == eBGSoundSource.NOSound){
			_BGSoundsource.Stop();
		}else{
		
			// The enum value indexes _BGSounds, so the enum order must match the array; NOSound
			// takes the stop branch above instead.
			_BGSoundsource.clip = _BGSounds[(int)mSource];
	
			_BGSoundsource.Play();
	
			// Playback starts silent, and FadeVolumeOfBG raises it to BGVolume over 3 seconds.
			_BGSoundsource.volume = 0;
			
			BGVolume = Mathf.Min( StaticVariables.iSoundStatus,1);
			
			if(mSource == eBGSoundSource.GamePlay) {
				BGVolume = Mathf.Min( StaticVariables.iSoundStatus,1);
			}
			
			FadeVolumeOfBG(false);
		}
	}
	
	public void FadeVolumeOfBG(bool FadeOut){
		float lastVolValue = 0;
		if(FadeOut){
			lastVolValue = 0.0f;
		}else{
			lastVolValue = BGVolume;
		}

		// The tween starts from the source's current volume and passes each value to
		// updateVolumeItween; a fade-out aims for 0 over the same 3 seconds.
		iTween.ValueTo(gameObject,iTween.Hash("from",_BGSoundsource.volume,"to",lastVolValue,"time",3,"easetype",iTween.EaseType.linear,"onupdate","updateVolumeItween","onupdatetarget",gameObject));
	}
	
	public void PlayBlastSound (){
		// A blast that is still playing is not restarted, so overlapping triggers give a single
		// sound.
		if(!BlastSource.isPlaying && StaticVariables.iSoundStatus != 0){
			BlastSource.Play();
		}
	}
	
	public void PlayVehicleOpenDoor(){
		if(StaticVariables.iSoundStatus != 0){
			// Both door clips use one source, so a close that comes during an open cuts the open
			// sound off.
			VehicleSoundSource.clip = _VehicleDoorOpen;
			VehicleSoundSource.Play();
		}
	}
	
	public void PlayVehicleCloseDoor(){
		if(StaticVariables.iSoundStatus != 0){
			VehicleSoundSource.clip = _VehicleDoorClose;
			VehicleSoundSource.Play();	
		}
	}
	
	public void updateVolumeItween(float vl){
		_BGSoundsource.volume = vl;
	}
	
	public void OnPlayEffect(eEffectSoundSource mEffects){
		switch(mEffects){
		case eEffectSoundSource.Button:
			PlayButtonSound();
			break;
		case eEffectSoundSource.LevelFail:
			PlayLevelFail();
			break;
		case eEffectSoundSource.LevelFailResume:
			PlayLevelFailResume();
			break;
		case eEffectSoundSource.LevelComplete:
			PlayLevelComplete();
			break;
		case eEffectSoundSource.ArrowHit:
			PlayArrowHit();
			break;
		case eEffectSoundSource.ArrowPull:
			PlayArrowPull();
			break;
		case eEffectSoundSource.ArrowRelease:
			PlayArrowRelease();
			break;
		}
	}

	private void PlayButtonSound(){
		_EffectsSoundssource.PlayOneShot(_ButtonSound);
	}
	
	private void PlayLevelComplete(){
		_EffectsSoundssource.PlayOneShot(_LCSound);
	}
	
	private void PlayLevelFail(){
		_EffectsSoundssource.PlayOneShot(_LFSound);
	}
	
	private void PlayLevelFailResume(){
		_EffectsSoundssource.PlayOneShot(_LF_RESUMESound);
	}
	
	private void PlayArrowPull() {
		_EffectsSoundssource.PlayOneShot(_ArrowPull);
	}
	
	private void PlayArrowRelease() {
		_EffectsSoundssource.PlayOneShot(_ArrowRelease);
	}
	
	private void PlayArrowHit() {
		// The int overload excludes its upper bound, so any index from 0 to Length-1 can be
		// picked.
		int _rand = Random.Range(0 , _ArrowHit.Length);
		_EffectsSoundssource.PlayOneShot(_ArrowHit[_rand]);
	}
	
	
}
