/*
 * Holds the scene's Gilli, swipe and HUD references behind the static Instance set in Awake, and
 * at Start fills TurnProgress, zeroes the score and shows the progress bar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameplayManager : MonoBehaviour 
{

	public Gilli _Gilli;
	public SwipeGesture _SwipeGesture;

	public GameplayHUD _GameplayHUD;

	static GameplayManager mInstance;

	void Awake()
	{
		mInstance = this;


	}
	void Start () 
	{
		ResetGame();		
		_GameplayHUD._ProgressBar.gameObject.transform.parent.gameObject.SetActive(true);

	}


	public static GameplayManager Instance
	{
		get { return mInstance; }
	}

	public void ResetGame()
	{
		// A full bar (1) gives the new game its whole turn budget.
		ScoreHandler.Instance.TurnProgress = 1;
		ScoreHandler.Instance.Score  = 0;
		_GameplayHUD.SetLevel();
	}


	
}
