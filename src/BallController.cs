/*
 * Moves a ball sprite leftward from the right edge at fixed per-frame speeds, reverses its
 * vertical speed once when it first drops below the ground line, and calls UpdateScore(0, 1) when
 * it enters a trigger named Stumps. Start picks the vertical speed and bounce from
 * GameManager._obj.BALL_NUMBER and schedules the object's destruction after 4 seconds. Update then
 * advances the position until hit is set. OnTriggerEnter2D and BackToNormal share _collider to
 * play the stumps animation and undo it.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class BallController : MonoBehaviour {

	private const int ArrayCount = 4;
	float[] xForce = null;
	float[] yForce = null;
	float[] gravityScale = null;
	float[] bounceScale = null;
	
	/// <summary>
	/// Y below which the ball counts as touching the ground for its single bounce.
	/// </summary>
	private float groundY = -3.73f;
	private GameObject _collider;
	public bool hit;
	public float bounce;
	public float gravity;
	public float xSpeed;
	public float ySpeed;

	public string str;
	bool b_isBallHit;

	public PhysicsMaterial2D bounceMaterial;

	public static int BALL_NUMBER_1 = 1;
	public static int BALL_NUMBER_2 = 2;
	public static int BALL_NUMBER_3 = 3;
	public static int BALL_NUMBER_4 = 4;
	public static int BALL_NUMBER_5 = 5;
	public static int BOUNCER = 6;
	public static int lastBall = 7;


	void Start () {
		SetBallVariable ();
		Destroy (this.gameObject,4f);
	}

	/// <summary>
	/// Ball numbers outside 1 to 5 leave ySpeed and bounce at their inspector values; every ball
	/// starts at (11, -0.5) moving left by 0.231 per 60 fps frame.
	/// </summary>
	void SetBallVariable() {
		float tmp_x = 11f;
		float tmp_y = -0.5f;
		xSpeed = -0.231f;

		if (GameManager._obj.BALL_NUMBER == BALL_NUMBER_1) {
			ySpeed = -0.06f;
			bounce = -0.8f;
		} else if (GameManager._obj.BALL_NUMBER == BALL_NUMBER_2) {
			ySpeed = -0.065f;
			bounce = -0.7f;
		} else if (GameManager._obj.BALL_NUMBER == BALL_NUMBER_3) {
			ySpeed = -0.072f;
			bounce = -0.63f;
		} else if (GameManager._obj.BALL_NUMBER == BALL_NUMBER_4) {
			ySpeed = -0.072f;
			bounce = -0.52f;
		} else if (GameManager._obj.BALL_NUMBER == BALL_NUMBER_5) {
			ySpeed = -0.075f;
			bounce = -0.6f;
		} 

		transform.position = new Vector3 (tmp_x, tmp_y, 0f);

	}
	
	void UpdatePosition(){
	}

	void Update () {
		if(GameManager._obj.b_isGamePaused){
			return;
		}
	
		if (!hit) {
			// b_isBallHit is never cleared, so the bounce happens once: for ball 1, ySpeed -0.06
			// times bounce -0.8 gives +0.048, turning the ball upward.
			if (transform.position.y < groundY && !b_isBallHit){
				b_isBallHit = true;
				ySpeed = ySpeed * bounce;
			}
			//the speeds are per frame at 60 fps
			float frames = Time.deltaTime * 60f;
			// At 30 fps deltaTime is about 0.033, so frames is 2 and x moves by -0.462 per update;
			// when Time.timeScale is 0, frames is 0 and the ball holds still.
			transform.position = new Vector3(transform.position.x + xSpeed * frames, transform.position.y + ySpeed * frames, 0f);

		}
	}

	void OnCollisionEnter2D(Collision2D _col) {
	}

	void OnTriggerEnter2D(Collider2D _col){
		if(_col.transform.name == "Stumps"){
			PlayerController._obj.UpdateScore (0, 1);
			_collider = _col.gameObject;
			_collider.GetComponent<Animator> ().SetBool ("normal", false);
			_collider.GetComponent<Animator> ().SetBool ("bowled", true);

			SoundManagaer._obj.PlayBowledSound();
			// After 1 second BackToNormal reuses _collider to restore the stumps' normal animation
			// state.
			Invoke("BackToNormal",1f);
		}
	}
	
	void BackToNormal(){
		_collider.GetComponent<Animator> ().SetBool ("bowled", false);
		_collider.GetComponent<Animator> ().SetBool ("normal", true);
		
	}
}
