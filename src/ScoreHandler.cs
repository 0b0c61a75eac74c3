/*
 * Holds the current run's score, max value, turn progress and turns left in one scene object that
 * other scripts reach through the static Instance.
 */
using UnityEngine;

public class ScoreHandler : MonoBehaviour
{
	private static ScoreHandler mInstance;

	private int mScore;
	private int mMax;
	private float mTurnProgress;
	private int mNoOfTurns;

	public static ScoreHandler Instance {
		get {
			return mInstance;
		}
	}

    /// <summary>
    /// Instance is null until this Start has run, so callers must not use it earlier.
    /// </summary>
    void Start ()
	{
		mInstance = this;
	}
	
    public int Score {
        get { 
			return mScore;
		}
        set { 
			mScore = value;
		}
    }

	public int Max {
		get { 
			return mMax;
		}
		set { 
			mMax = value;
		}
	}

	public float TurnProgress {
		get { 
			return mTurnProgress;
		}
		set { 
			mTurnProgress = value;
		}
	}

	public int NoOfTurnsLeft {
		get { 
			return mNoOfTurns;
		}
		set { 
			mNoOfTurns = value;
		}
	}
}
