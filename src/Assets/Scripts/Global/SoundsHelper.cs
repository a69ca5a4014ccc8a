/*
 * Loads three sound clips from Resources on first use; a missing resource leaves its field null.
 */
using UnityEngine;

public static class SoundsHelper {
	
	public static AudioClip FxSampleAudioClip = (AudioClip) Resources.Load ("34200__sampleuser1__bamf");
	public static AudioClip GhostShipSound = (AudioClip) Resources.Load ("14570__sampleuser2__Ghost_Fx_smallest");
	public static AudioClip RadarSound = (AudioClip) Resources.Load ("42796_sampleuser3_Sonar_Ping");
}
