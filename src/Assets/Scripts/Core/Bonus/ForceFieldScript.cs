/*
 * Plays a sound on activation; a trigger entry stops its child emitter, plays a hit sound, sends
 * OnForceFieldHit and destroys it after five seconds.
 */
using UnityEngine;

public class ForceFieldScript : MonoBehaviour
{
	public AudioClip ActivateSound;
	public AudioClip HitSound;
	
	void Start()
	{
		audio.PlayOneShot(ActivateSound);	
	}
	
	void OnTriggerEnter(Collider other)
	{
		transform.GetChild(0).particleEmitter.emit = false;
		audio.PlayOneShot(HitSound, 0.3f);
		Destroy(gameObject, 5);
		Messenger.Send("OnForceFieldHit");
	}
}
