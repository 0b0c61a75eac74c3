/*
 * Defines per-variant launch data, an asset that lists it, and the behaviour that plays one turn.
 * ResetGilli picks two random entries for the chosen environment: one supplies the jump
 * velocities, and the other the sprite, trail, mass and progress cost. GilliJump launches the
 * Gilli and charges TurnProgress. Trigger and collision callbacks move its state from jumping to
 * flickable and end a flying turn when it lands or rests. OnGilliStopped turns the x distance into
 * score and a TurnProgress refund, then resets after 2 s or ends the game.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class GilliData
{
	[Range(7,15)]
	public float _StartSpeed;
	[Range(7,15)]
	public float _ColliderSpeed;
	[Range(-3,3)]
	public float _StartDirection;
	[Range(-3,3)]
	public float _ColliderDirection;
	[Range(0.5f,1f)]
	public float _massValue;
	/// <summary>
	/// Amount of TurnProgress each jump costs, and the base refund for a good shot.
	/// </summary>
	[Range(0.05f,1f)]
	public float _progressValue;
	public Sprite _Gilli;
	public GameObject _Trail;

	/// <summary>
	/// Compared with the Environment PlayerPrefs value to decide which entries a game can use.
	/// </summary>
	public int _EnvironmentNo;
}
[CreateAssetMenu(fileName = "Data", menuName = "Items/Gilli", order = 1)]
public class Gillis : ScriptableObject
{
	public GilliData[] _GilliArray;
}

public class Gilli : MonoBehaviour 
{
	public GilliState _GilliState;
	public Rigidbody2D _rigidBody;
	public SwipeGesture _SwipeGesture;
	public Transform _Shadow;
	public Gillis _Gillis;
	
	/// <summary>
	/// Spawn and shadow positions captured at Start; the shadow keeps its captured y and z and
	/// follows only x.
	/// </summary>
	Vector3 mInitialPos,mShadowPos;

	/// <summary>
	/// Two separate random picks on each reset: mJumpGilliData supplies velocities, mGilliData
	/// supplies look, mass and progress values.
	/// </summary>
	GilliData mGilliData,mJumpGilliData;
	bool mGameOver;
	/// <summary>
	/// Score at the start of the jump, so OnGilliStopped can measure what this turn gained.
	/// </summary>
	int mCurrentScore;

	public GameObject _Flag, _BalloonBlast,_GroundHitParticle,_ScoreEffect,_CommentText;
	GameObject mTrail;

	public CameraHandler[] _cameraHandlers;
	public CamPerspectiveMovement[] _cameraPerspectives;
	/// <summary>
	/// Indexed by environment number minus one; gives the x where the MaxDistance marker is placed.
	/// </summary>
	public int[] _EnvMaxDistances;
	int mCurrentMaxDistance;
	public GameObject _MaxDistanceObj;
	/// <summary>
	/// bMaxDistance blocks further trigger and collision handling for the rest of the turn;
	/// IsMaxDistanceReached doubles the next refund once.
	/// </summary>
	bool bMaxDistance,IsMaxDistanceReached;

	/// <summary>
	/// Stay callbacks counted while flying; once past 10 the turn ends. Only ResetGilli clears it.
	/// </summary>
	int stayCount;
	void Start () 
	{
		mInitialPos = transform.position;
		mShadowPos = _Shadow.position;
		ResetGilli();
	}
	void EnableCamHandlers(bool val)
	{
		// Re-enabling first puts every camera handler back at x 0, y 0, z -10 so the follow starts
		// from the origin.
		if(val)
		{
			for (int i = 0; i < _cameraHandlers.Length; i++)
			{
				_cameraHandlers[i].transform.position = new Vector3(0,0,-10);
			}
		}

		for (int i = 0; i < _cameraHandlers.Length; i++)
		{
			_cameraHandlers[i].enabled = val;
		}

		for (int i = 0; i < _cameraPerspectives.Length; i++)
		{
			_cameraPerspectives[i].enabled = val;
		}
	}
	public void ResetGilli()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty,null);
		
		stayCount = 0;
		Time.timeScale = 1;
		bMaxDistance = false;
		IsMaxDistanceReached = false;
		EnableCamHandlers(true);
		mGameOver = false;
		// Zero scale hides the comment text until a comment is set.
		_CommentText.transform.localScale = Vector2.zero;

		GameplayManager.Instance._GameplayHUD.EnableTap(true);
		_GilliState = GilliState.eNONE;
		// The circle collider is on only from the flick window onward, and the polygon collider is
		// used otherwise.
		gameObject.GetComponent<CircleCollider2D>().enabled = false;
		gameObject.GetComponent<PolygonCollider2D>().enabled = true;

		List<GilliData> mGillis = new List<GilliData>();

		int mEnv = PlayerPrefs.GetInt("Environment");
		for (int i = 0; i < _Gillis._GilliArray.Length; i++)
		{
			if(_Gillis._GilliArray[i]._EnvironmentNo == mEnv)
			{
				mGillis.Add(_Gillis._GilliArray[i]);
			}
		}
		// Integer Random.Range excludes its upper bound, so the index runs from 0 to Count-1.
		mJumpGilliData = mGillis[Random.Range(0,mGillis.Count)];
		// Environment numbers start at 1, so environment 1 reads the first max distance.
		mCurrentMaxDistance = _EnvMaxDistances[mEnv - 1];
		_MaxDistanceObj.transform.position = new Vector3(mCurrentMaxDistance , 0,0);
		mGilliData = mGillis[Random.Range(0,mGillis.Count)];
		// The old trail is destroyed before a new one is made from the chosen data and attached at
		// the Gilli's centre.
		if(mTrail!=null)
		Destroy(mTrail);

		mTrail = Instantiate(mGilliData._Trail);
		mTrail.transform.SetParent(transform);
		mTrail.transform.localPosition = Vector3.zero;

		gameObject.GetComponent<SpriteRenderer>().sprite = mGilliData._Gilli;
		transform.position = mInitialPos;
		transform.eulerAngles = Vector3.zero;
		_rigidBody.velocity = Vector3.zero;
		_rigidBody.angularVelocity = 0f;

		_Flag.SetActive(false);
         GameplayManager.Instance._GameplayHUD.OnCheckNewThemeUnlocked();
		
	}
	public void GilliJump()
	{
		_GilliState = GilliState.eJUMPING;
		_SwipeGesture.IsClicked = false;
		_rigidBody.velocity = new Vector3(mJumpGilliData._StartDirection,mJumpGilliData._StartSpeed,0f);
		// Spin in degrees per second, picked fresh for each jump.
		_rigidBody.angularVelocity = Random.Range(1800f, 2000f);
		mCurrentScore = ScoreHandler.Instance.Score;
		_rigidBody.mass = mGilliData._massValue;
		// The cost is paid up front; OnGilliStopped may later refund it.
		ScoreHandler.Instance.TurnProgress -= mGilliData._progressValue;

	}
	void OnTriggerEnter2D(Collider2D collision)
	{
		if (bMaxDistance)
			return;

		// The marker ends the turn at once: cameras stop following, scoring runs, and bMaxDistance
		// blocks all later callbacks.
		if(collision.transform.name == "MaxDistance")
		{
			IsMaxDistanceReached = true;
			bMaxDistance = true;
			EnableCamHandlers(false);
			OnGilliStopped();
			
			_CommentText.GetComponent<CommentText>().SetComment("Max Distance \nReached in this Mode!");
		}
        // Passing GilliTrigger while jumping opens the flick window and replaces the velocity with
        // the collider values.
        if (collision.transform.name == "GilliTrigger" && _GilliState == GilliState.eJUMPING)
        {
            _GilliState = GilliState.eFLICKABLE;
            _SwipeGesture.mIsFlickable = true;
            gameObject.GetComponent<CircleCollider2D>().enabled = true;
            _rigidBody.velocity = new Vector3(mJumpGilliData._ColliderDirection, mJumpGilliData._ColliderSpeed, 0f);
        }
        // A balloon is hidden, not destroyed, and adds 50 points with short-lived blast and score
        // effects.
        if (collision.transform.name == "Balloon")
        {
            collision.transform.gameObject.SetActive(false);
            GameObject mFX = Instantiate(_BalloonBlast);
            mFX.transform.position = transform.position;
            GameObject mScore = Instantiate(_ScoreEffect);
            mScore.GetComponent<ScoreEffect>().SetScore(50, gameObject.transform.position,30);
            Destroy(mFX, 1);
            Destroy(mScore, 0.5f);
            ScoreHandler.Instance.Score += 50;
			SoundHandler.Instance.PlayBalloonHit();
        }

	}
	void OnCollisionStay2D(Collision2D collision)
	{
		if(mGameOver)
		return;

		if(_GilliState == GilliState.eFLYING)
		{
			if(collision.transform.name == "Ground" || collision.transform.tag == "Property")
			{
				stayCount++;
				// The count only grows while flying and touching Ground or a Property, so on the
				// eleventh such callback the roll ends and is scored.
				if(stayCount> 10)
				{
					// mGameOver stops this handler from ending the turn twice.
					mGameOver = true;
					gameObject.GetComponent<CircleCollider2D>().enabled = false;
					_GilliState = GilliState.eNONE;
					GameplayManager.Instance._GameplayHUD.SetTurnProgressBar();
					if(ScoreHandler.Instance.TurnProgress <= 0)
					{
						OnGameOver();
					}
					else
					{
						OnGilliStopped();
					}
				}
			}
		}
	}
	void OnCollisionEnter2D(Collision2D collision)
	{
		if (bMaxDistance)
			return;

		if (collision.transform.name == "Ground" || collision.transform.tag == "Property")
		{
			// Landing while still flickable means no flick happened: there is no distance score,
			// and the turn ends the game or resets after 2 s.
			if (_GilliState == GilliState.eFLICKABLE)
			{
				gameObject.GetComponent<CircleCollider2D>().enabled = false;
				GameplayManager.Instance._GameplayHUD.SetTurnProgressBar();
				_GilliState = GilliState.eNONE;
				if (ScoreHandler.Instance.TurnProgress <= 0)
				{
					OnGameOver();
				}
				else
				{
					Invoke("ResetGilli", 2f);
				}
			}
			// A flying hit only spawns a particle and drops the circle collider; the roll
			// continues until the stay count ends it.
			if (_GilliState == GilliState.eFLYING)
			{
				GameObject mParticle = Instantiate(_GroundHitParticle);
				mParticle.transform.position = transform.position;
				gameObject.GetComponent<CircleCollider2D>().enabled = false;
			}

		}
       
	}
	void Update()
	{
		// The shadow tracks the Gilli horizontally and stays at its ground height.
		mShadowPos.x = transform.position.x;
		_Shadow.position = mShadowPos;
	
        
    }
	void OnGilliStopped()
	{
		// Points gained this turn before distance, such as balloons; used only for the Max record.
		int mScoreValue = ScoreHandler.Instance.Score - mCurrentScore;

		// Five points per world unit of x: x = 100 gives 500 (Good Hit), and any x below 0.2 gives
		// 0 or less, which counts as no distance.
		int mCurrentScoreValue = (int)(transform.position.x *5.0f);
		if(mCurrentScoreValue > 0  )
		{
			if(!bMaxDistance)
			{
				// Comments by points: above 800 Awesome, 601 to 800 Nice, 400 to 600 Good, and
				// none below 400.
				if(mCurrentScoreValue > 800)
				_CommentText.GetComponent<CommentText>().SetComment("Awesome Shot!");
				else if (mCurrentScoreValue > 600 && mCurrentScoreValue <= 800)
				_CommentText.GetComponent<CommentText>().SetComment("Nice Hit");
				else if (mCurrentScoreValue >= 400 && mCurrentScoreValue <= 600)
				_CommentText.GetComponent<CommentText>().SetComment("Good Hit");
			}

			GameObject mScore = Instantiate(_ScoreEffect);
			mScore.GetComponent<ScoreEffect>().SetScore(mCurrentScoreValue, gameObject.transform.position, 100);
			mScoreValue += mCurrentScoreValue;
			_Flag.SetActive(true);
			// The flag marks the landing point, 0.45 units to the right, keeping its own height.
			_Flag.transform.position = new Vector3(transform.position.x + 0.45f, _Flag.transform.position.y, _Flag.transform.position.z);
			// BestDistance is stored in points, not world units.
			if (PlayerPrefs.GetInt("BestDistance") < mCurrentScoreValue)
			{
				PlayerPrefs.SetInt("BestDistance", mCurrentScoreValue);
			}
		}
		else
		{
			mCurrentScoreValue = 0;
		}

		// Reaching max distance doubles the refund; the flag is cleared so only this turn
		// benefits.
		float mgilliProgressValue = IsMaxDistanceReached ? mGilliData._progressValue * 2.0f : mGilliData._progressValue;
		IsMaxDistanceReached = false;

		// A refund comes only for shots over 350 points: with _progressValue 0.2, a 500-point shot
		// returns the 0.2 the jump cost, while 350 or less shows OUT and keeps the loss.
		if (mgilliProgressValue <= 0)
        {
            ScoreHandler.Instance.TurnProgress -= mGilliData._progressValue;
        }
        else if (mCurrentScoreValue > 350)
            ScoreHandler.Instance.TurnProgress += mgilliProgressValue;
        else
            _CommentText.GetComponent<CommentText>().SetComment("OUT");
		

		// Refunds cannot fill the bar beyond full.
		if(ScoreHandler.Instance.TurnProgress > 1)
			ScoreHandler.Instance.TurnProgress = 1;

        GameplayManager.Instance._GameplayHUD.SetTurnProgressBar();
        ScoreHandler.Instance.Score += mCurrentScoreValue;
		// Max keeps the best single turn, with balloons and distance added together.
		if(mScoreValue > ScoreHandler.Instance.Max)
		{
			ScoreHandler.Instance.Max = mScoreValue;
		}

		GameplayManager.Instance._GameplayHUD.SetScore();
		if(ScoreHandler.Instance.TurnProgress <= 0)
		{
			OnGameOver();
		}
		else
		{
			_GilliState = GilliState.eNONE;
			Invoke("ResetGilli",2f);
		}
		

	}
	void OnGameOver()
	{
		// The 2 s delay lets the landing play out before the result screen.
		Invoke("ShowGameOver",2f);
	}
	void ShowGameOver()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty,null);
		
		// Flags the result screen to add coins and puts the player back at level 1 with no hits,
		// while BestLevel keeps its record.
		PlayerPrefs.SetInt("ResultScreenCoinsAdd", 1);
		PlayerPrefs.SetInt("LevelProgress", 0);
		PlayerPrefs.SetInt("Level", 1);
		GameplayManager.Instance._GameplayHUD._ResultScreen.SetActive(true);
		GameplayManager.Instance._GameplayHUD.gameObject.SetActive(false);
	}
}
