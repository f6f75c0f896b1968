/*
 * Drives a projectile that weaves around one side's first unit for a set time and then flies off
 * past it before destroying itself. Start caches the first enemy or player child, detaches the
 * object from its parent and launches two coroutines. The first picks random points near the
 * cached unit and steers toward them. The second waits 1.4 seconds, sets isOut, stops the first
 * and tweens the shot to an exit point. Each frame Update pushes the object forward along its
 * local right axis while LookAtPos turns it toward target, so the path curves. isForBoss switches
 * the aim from enemies to players.
 */
using System.Collections;
using Core.Model;
using Core.Util;
using DG.Tweening;
using UnityEngine;

public class DragonSkillShot : MonoBehaviour
{
	[SerializeField]
	private float flySpeed = 3f;

	[SerializeField]
	private float currentRotateSpeed = 10f;

	private float currentSpeed;

	[SerializeField]
	private float timeToReachTarget = 0.5f;

	private Transform trans;

	private Vector3 target;

	[SerializeField]
	private float disapearY;

	private Transform camTrans;

	private IEnumerator appearCoroutine;

	private IEnumerator disappearCoroutine;

	public GameObject lstPlayer;

	public GameObject lstEnemy;

	private GameView _gameView;

	private Transform playerTrans;

	private GameObject obj_enemy;

	private GameObject obj_Player;

	/// <summary>
	/// Set when the exit tween starts; it stops Update from picking new targets that would
	/// overwrite the exit point.
	/// </summary>
	private bool isOut;

	public bool isForBoss;

	[SerializeField]
	private AudioSource audioSource;

	private Vector3 posNew;

	private void Start()
	{
		_gameView = GameView.instance;
		// Only the first child of each list is cached; if a list is empty the field stays null and
		// FindTarget falls back to a point near the camera.
		if (_gameView.obj_LstEnemy != null && _gameView.obj_LstEnemy.transform.childCount > 0)
		{
			obj_enemy = _gameView.obj_LstEnemy.transform.GetChild(0).gameObject;
		}
		if (_gameView.obj_LstPlayer.transform.childCount > 0)
		{
			obj_Player = _gameView.obj_LstPlayer.transform.GetChild(0).gameObject;
		}
		// Init has to run before the coroutines and Update, because they read trans and camTrans.
		Init();
		// Started by name so that DoDisAppearDragon can stop it with the same string.
		StartCoroutine("DoAppearDragon");
		StartCoroutine(DoDisAppearDragon());
		SoundManager.PlaySound(audioSource);
	}

	public void Init()
	{
		trans = transform;
		camTrans = GameObject.Find("Main Camera").transform;
		trans.parent = null;
		TrailRenderer trail = GetComponentInChildren<TrailRenderer>();
		if (trail != null)
		{
			trail.sortingLayerName = "Main";
			trail.sortingOrder = 2;
		}
	}

	private void Update()
	{
		Debug.DrawLine(trans.position, target, Color.red);
		// Movement is always along local right; together with the rotation in LookAtPos, the shot
		// arcs toward target instead of jumping to it.
		trans.Translate(Vector3.right * currentSpeed * Time.deltaTime);
		LookAtPos();
		if (!isOut)
		{
			// Within 0.5 units of the current target a new random target is chosen, and this
			// frame's timer step is skipped.
			if (RangeToTarget() < 0.5f)
			{
				FindTarget();
				return;
			}
			timeToReachTarget -= Time.deltaTime;
			if (timeToReachTarget < 0f)
			{
				FindTarget();
			}
		}
	}

	private IEnumerator DoAppearDragon()
	{
		yield return new WaitForSeconds(0.01f);
		FindTarget();
		MoveToTarget();
		// Repeats every half second until the position equals target exactly; each MoveToTarget
		// step is currentSpeed times the current frame's deltaTime.
		while (trans.position != target)
		{
			MoveToTarget();
			yield return new WaitForSeconds(0.5f);
		}
	}

	private IEnumerator DoDisAppearDragon()
	{
		yield return new WaitForSeconds(1.4f);
		isOut = true;
		// Stopping the appear loop keeps MoveToTarget from pulling the shot while the DOMove tween
		// runs.
		StopCoroutine("DoAppearDragon");
		float timeMoveDir = 0f;
		float y;
		if (!isForBoss)
		{
			if (GameView.instance.obj_LstEnemy.transform.childCount != 0)
			{
				// The exit x is 4 units past the first enemy. Its y comes from
				// Utils.GetYInVectorIntoTwoPoint on the line from the player view through that
				// enemy.
				y = Utils.GetYInVectorIntoTwoPoint(_gameView.playerView.transform.position, _gameView.obj_LstEnemy.transform.GetChild(0).position, _gameView.obj_LstEnemy.transform.GetChild(0).position.x + 4f);
				posNew = new Vector3(_gameView.obj_LstEnemy.transform.GetChild(0).position.x + 4f, y);
			}
			else
			{
				y = Utils.GetYInVectorIntoTwoPoint(_gameView.playerView.transform.position, _gameView.lstPosEnemy[0], _gameView.lstPosEnemy[0].x + 4f);
				posNew = new Vector3(_gameView.lstPosEnemy[0].x + 4f, y);
			}
			timeMoveDir = 0.05f;
		}
		else
		{
			if (GameView.instance.obj_LstPlayer.transform.childCount != 0)
			{
				y = Utils.GetYInVectorIntoTwoPoint(trans.position, _gameView.obj_LstPlayer.transform.GetChild(0).position, _gameView.obj_LstPlayer.transform.GetChild(0).position.x - 4f);
				posNew = new Vector3(_gameView.obj_LstPlayer.transform.GetChild(0).position.x - 4f, y);
			}
			else
			{
				y = Utils.GetYInVectorIntoTwoPoint(trans.position, _gameView.lstPosEnemy[2], _gameView.lstPosEnemy[2].x);
				// With no player child, y is read on the line to lstPosEnemy[2], and x is set 4
				// units left of the player start position.
				posNew = new Vector3(_gameView.gameManager.posStartPlayer.x - 4f, y);
			}
			timeMoveDir = 0.02f;
		}
		target = posNew;
		float distance = Vector3.Distance(trans.position, target);
		// Duration scales with distance, so speed stays constant: at 0.05 s per unit a 20-unit
		// flight takes 1 s, and at 0.02 it takes 0.4 s. The object is destroyed when the tween
		// completes.
		trans.DOMove(target, timeMoveDir * distance).SetEase(Ease.Linear).OnComplete(delegate
		{
			Destroy(gameObject);
		});
	}

	private void LookAtPos()
	{
		Quaternion to = Quaternion.AngleAxis(Mathf.Atan2(target.y - trans.position.y, target.x - trans.position.x) * Mathf.Rad2Deg, Vector3.forward);
		trans.rotation = Quaternion.Slerp(trans.rotation, to, Time.deltaTime * currentRotateSpeed);
	}

	private void FindTarget()
	{
		if (!isForBoss)
		{
			if (obj_enemy != null)
			{
				// x is offset by a random float from -3.26 to 2.5. Random.Range(-4, 4) with ints
				// gives a whole number from -4 to 3 on y. z is forced to 0.
				target = new Vector3(obj_enemy.transform.position.x + Random.Range(-3.26f, 2.5f), obj_enemy.transform.position.y + Random.Range(-4, 4), 0f);
			}
			else
			{
				target = new Vector3(camTrans.position.x - 5f + Random.Range(-3.26f, 2.5f), camTrans.position.y + Random.Range(-4, 4), 0f);
			}
		}
		else if (obj_Player != null)
		{
			target = new Vector3(obj_Player.transform.position.x + Random.Range(-3.26f, 2.5f), obj_Player.transform.position.y + Random.Range(-4, 4), 0f);
		}
		else
		{
			target = new Vector3(camTrans.position.x - 5f + Random.Range(-3.26f, 2.5f), camTrans.position.y + Random.Range(-4, 4), 0f);
		}
		// Speed is proportional to distance: with flySpeed 3, a target 4 units away gives 12 units
		// per second.
		currentSpeed = flySpeed * RangeToTarget();
		timeToReachTarget = 0.5f;
	}

	private float RangeToTarget()
	{
		// Distance is measured in the xy plane only; z is ignored.
		return new Vector3(target.x - trans.position.x, target.y - trans.position.y, 0f).magnitude;
	}

	private void MoveToTarget()
	{
		trans.position = Vector3.MoveTowards(trans.position, target, currentSpeed * Time.deltaTime);
	}
}
