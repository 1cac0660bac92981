/*
 * Keeps the sound on and off icons in step with the SoundVolume event. SoundSwitch flips the
 * volume and raises that event, which then updates the icons through this object's own handler.
 */
using UnityEngine;

public class UISound : MonoBehaviour {

	public UIPanel panel;

	public GameObject soundOn,soundOff;

	public float soundVolume;

	// Use this for initialization
	void Awake () {
		GameDispatcher.Add(GameEventName.SoundVolume,SoundVolume);
	}
	void Start () {
	}

	public void Show(){
		PanelManager.Show(panel);
	}
	public void Hide(){
		PanelManager.Hide(panel);
	}

	void SoundVolume(object[] args){
		// The raiser must pass a boxed float, because unboxing a double or an int here would
		// throw.
		soundVolume = (float)args[0];
		soundOn.SetActive(soundVolume > 0.5f);
		// At exactly 0.5 both icons are hidden.
		soundOff.SetActive(soundVolume < 0.5f);
	}
	public void SoundSwitch(){
		if(soundVolume > 0.5f){
			soundVolume = 0f;
		}else{
			soundVolume = 1f;
		}
		GameDispatcher.GameEvent(GameEventName.SoundVolume,soundVolume);
	}

}
