/*
 * Flies a pooled missile from a launch point down onto a target and reacts to what it touches.
 * Fire places the missile, resets its state and informs the camera and message listeners.
 * FixedUpdate then eases the missile toward a goal above the target that sinks each physics step,
 * while the projectile grows from zero scale. OnTriggerEnter handles the hit by collider tag,
 * plays sounds, and turns the projectile inactive.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("iBattleships/Game objects/MissileScript")]
[RequireComponent(typeof(SphereCollider))]
[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(Rigidbody))]
public sealed class MissileScript : MonoBehaviour{

    #region Fields

	private Vector3 m_targetPosition;
	/// <summary>
	/// Height above the target used for the current goal. Fire sets it to 150, and GetGoalPosition
	/// lowers it by one each physics step.
	/// </summary>
	private float m_heightOffset;
	private ParticleEmitter m_trailEmitter;
	private GameObject m_projectile;
	/// <summary>
	/// The projectile's authored scale, captured in Awake. FixedUpdate grows the projectile toward
	/// it after Fire shrinks it to zero.
	/// </summary>
	private Vector3 m_toScale;
    private Transform m_transform;
    /// <summary>
    /// Set by Fire and cleared by DisableIt. It gates ship hits, sounds and camera choices so that
    /// a missile acts on only its first relevant hit.
    /// </summary>
    private bool m_projectileIsActive;
   
    #endregion

    #region Unity methods

	void Awake () {
        m_transform = transform;
	    m_trailEmitter = m_transform.FindChild("Trail").gameObject.GetComponent<ParticleEmitter>();
        m_projectile = m_transform.FindChild("Projectile").gameObject;
		m_toScale = m_projectile.transform.localScale;

		// A freshly built missile starts inactive with its trail off until Fire is called.
		DisableIt();
	}

	void FixedUpdate(){
		Vector3 goalPosition = GetGoalPosition();
		// With a lerp fraction of 4 × fixedDeltaTime, a 0.02 s step moves the missile 8% of the
		// remaining distance per step, so it slows as it nears the goal.
		float lerpTime = Time.fixedDeltaTime * 4;
		m_transform.position = Vector3.Lerp(m_transform.position, goalPosition, lerpTime);
		m_projectile.transform.localScale = Vector3.Lerp(m_projectile.transform.localScale, m_toScale, lerpTime);
	}

	void OnTriggerEnter (Collider other) {
		switch(other.gameObject.tag){
			case "Aim":
                if (Physics.Raycast(other.gameObject.transform.position, Vector3.down, float.PositiveInfinity, Layers.ShipsMask)) {
                }

				break;
			case "Square":
				other.gameObject.SendMessage("Hit");
				// On the player's own turn, an active missile ends here and the camera shows the
				// target board. A missile already disabled, for example by a ship hit, instead
				// makes the camera show the hit square.
				if (PlayerScript.Instance.IsMyTurn) {
					if (m_projectileIsActive) {
                        DestroyMissile();
						CameraScript.Instance.ShowTurnTargetBoard();
					}
					else {
						CameraScript.Instance.ShowHitShip(other.gameObject);
					}
				}
				else if (m_projectileIsActive) {
                    DestroyMissile();
				}
				// Only square hits return the missile to the "Missile" pool in this method.
				PoolsManager.ReleaseGameObject("Missile", this.gameObject, 4F);
				break;
			case "Ship":
				if (m_projectileIsActive) {
					// Passes the target position to the ship. DisableIt then clears the active
					// flag, so later contacts skip this branch.
					other.gameObject.SendMessage("Hit", this.m_targetPosition);
					DestroyMissile();
					DisableIt();
                    AudioClipHelper.PlayOneShotRandom(audio, ExplosionSounds, 0.7F);
				}
				break;
			case "Water":

                if (m_projectileIsActive) {
                    AudioClipHelper.PlayOneShotRandom(audio, WaterSplashSounds, 0.25F);
                }
				break;
			case "ForceField" :
				// Disables the missile even if it was already inactive; DisableIt only clears
				// flags.
				DestroyMissile();
				break;
			default:
				break;
		}
		// Sent for every trigger contact, whatever the tag, including ones with no branch above.
		Messenger.Send("OnMissileHitSomething", other.gameObject);
	}
    #endregion

    #region Private methods

    private void DestroyMissile () {
        DisableIt();
    }


	#endregion

    #region Public methods

    public void Fire(Vector3 from, Vector3 target, bool withTrail) {
		// Each shot restarts its descent from the same height. After 150 physics steps the goal
		// reaches the target height, and it keeps sinking below that.
		m_heightOffset = 150f;
		// The launch point is raised one unit above the given start.
		m_transform.position = from + new Vector3(0, 1, 0);
        m_projectileIsActive = true;

		if(withTrail) {
			StartCoroutine(PlayFireSounds());
			m_trailEmitter.ClearParticles();
			m_trailEmitter.maxEnergy = 2.5F;
			m_trailEmitter.emit = true;
			m_trailEmitter.active = true;

			m_projectile.renderer.enabled = true;
		}
		else {
			m_trailEmitter.emit = false;
			m_trailEmitter.active = false;
			m_projectile.renderer.enabled = false;
		}
		// Shrinks the projectile to zero scale so it visibly grows out of the launcher through
		// FixedUpdate's lerp.
		m_projectile.transform.localScale = Vector3.zero;
		m_targetPosition = target;
		
		// The camera starts following before OnMissileFired is sent, so listeners see a camera
		// already tracking the missile.
		CameraScript.Instance.FollowMissile(this.gameObject);

		OnMissileFiredMessageArgs args = new OnMissileFiredMessageArgs();
		args.Target = target;
		args.WithTrail = withTrail;

		Messenger.Send("OnMissileFired", args);
	}

	#endregion

    #region Private methods

    private void DisableIt () {
        m_projectileIsActive = false;
		m_trailEmitter.emit = false;
		m_trailEmitter.active = false;
    }

	/// <summary>
	/// Plays a shooting sound, waits 0.2 seconds, then plays a launch sound. It runs only for shots
	/// with a trail.
	/// </summary>
	private IEnumerator PlayFireSounds () {
		AudioClipHelper.PlayOneShotRandom(audio, ShootingSounds, 0.6F);
		yield return new WaitForSeconds(0.2F);
		AudioClipHelper.PlayOneShotRandom(audio, LaunchSounds, 0.2F);
	}

    #endregion

    #region FixedUpdate auxiliar methods

    private Vector3 GetGoalPosition() {
        //Diminui a altura para o projetil ir se aproximando do alvo
        m_heightOffset--;
        return m_targetPosition + new Vector3(0, m_heightOffset, 0);
    }
	#endregion

    #region Public fields

	public AudioClip[] WaterSplashSounds;
    public AudioClip[] ExplosionSounds;
	public AudioClip[] LaunchSounds;
    public AudioClip[] ShootingSounds;

    #endregion
}
