/*
 * Runs one play session. Start spawns the chosen bike and rider at the start point, or at the
 * respawn point once a checkpoint is crossed, loads particles and clips from Resources, points the
 * follow camera at the bike and starts the background clip. Update keeps the coin and time display
 * current. StopBIke freezes the bike and loads LevelComplete three seconds later, and GameOver
 * loads LevelFail after 1.5 seconds. Time and coins from before a checkpoint reach the reloaded
 * scene through StaticVariables.
 */
using UnityEngine;


public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Holds the first instance enabled; later ones leave it as it is, and OnDisable clears it only
    /// if this instance holds it.
    /// </summary>
    public static GameManager _manager;
	public Transform _playerPos;
	public GameObject _player;
	private SmoothFollowCamera _camera;
    public MotorCycleControll _motorCycle;
	public float MaxCamDis;
	public float MinCamDis;
	public GUITexture _gameOver;
	public GameObject _bullet;
	public GameObject _pauseScreen;
	public GameObject _bloodEffect;
	public GameObject _largeBloodParticle;		
	public GameObject _Controlls;
	public GameObject _coinCollectParticle;
	private Transform _characterPos;


    float startTime;
    GUIText coinsText;
    GUIText timeText;

    private bool gamePaused;
	private int tempCoinAnim;
    public GameStates _gameState;

	public Transform _respawnPos;


	public AudioClip _collectSound;
	public AudioClip _shootSound;
	public AudioClip _checkPointSound;
	public AudioClip _deadSound;
	public AudioClip _backgroundSound;
	public AudioClip levelFailSound;
	public AudioClip _levelendSound;
	public AudioClip _bikeIdle;
	public AudioClip _bikeFast;

	

    void OnEnable()
    {
        if (_manager == null)
        {
            _manager = this;
        }
    }
	
	void OnDisable(){
		if(_manager == this ){
			_manager = null;
		}
		// Restores time in case the scene is left while paused, since OnPauseClick sets the scale
		// to 0.
		Time.timeScale = 1;
	}
	
	
    void Start()
    {

		_respawnPos = GameObject.Find("RespawnPos").transform;
		
		// After a checkpoint, tempGameTime is kept so the clock resumes from the saved time;
		// otherwise it is reset to start from zero.
		if(StaticVariables.checkPointCrossed){
			SpawnPlayer(_respawnPos.position);
		}
		else{
			SpawnPlayer(_playerPos.position);
			StaticVariables.tempGameTime = 0;
		}
		_camera = Camera.main.transform.GetComponent<SmoothFollowCamera>();
		
		
		
		_bullet = Resources.Load("GhostRideParticle/Bullet") as GameObject;
		startTime = Time.time;

		// Starts from coins saved at a checkpoint death (0 if none), so a respawn keeps them.
		StaticVariables.coinCount = 0 + StaticVariables.coinTempCount;
		StaticVariables.zombieCount = 0;
		//for Camera follow
		_camera.target = _motorCycle.transform.FindChild("body").transform.FindChild("target").transform;
		// The bike drives itself until GameStart hands control to the player.
		_motorCycle.AutoMaticMove = true;		
		
		
		coinsText = GameObject.Find("CoinText").GetComponent<GUIText>();
		timeText = GameObject.Find("TimeText").GetComponent<GUIText>();
		_pauseScreen = GameObject.Find("LevelPause");
		_Controlls = GameObject.Find("Controls");
		_pauseScreen.SetActive(false);
		
		GameObject _barrierInstantiater = Resources.Load("GhostRideParticle/circle") as GameObject;
		
		_bloodEffect = GameObject.FindGameObjectWithTag("Blood");
		
		
		_largeBloodParticle = Resources.Load("GhostRideParticle/LargeBlood") as GameObject;
		_coinCollectParticle = Resources.Load("GhostRideParticle/CoinCollect") as GameObject;
		// The blood overlay stays hidden until GameOver turns it on.
		_bloodEffect.SetActive(false);

	    // Replaces any inspector value.
	    MaxCamDis = 10;
	
        _gameState = GameStates.GameStarted;
		
		_collectSound = Resources.Load("GhostRideParticle/CoinCollectSound") as AudioClip;
		_shootSound = Resources.Load("GhostRideParticle/ShootSound") as AudioClip;
		_checkPointSound = Resources.Load("GhostRideParticle/CheckPointSound") as AudioClip;
		_deadSound = Resources.Load("GhostRideParticle/deadSound") as AudioClip;
		_backgroundSound = Resources.Load("GhostRideParticle/BGSound") as AudioClip;
		levelFailSound = Resources.Load("GhostRideParticle/levelFail") as AudioClip;
		_levelendSound = Resources.Load("GhostRideParticle/levelendSound") as AudioClip;
		_bikeIdle = Resources.Load("GhostRideParticle/bikeIdleInPlayArea") as AudioClip;
		_bikeFast = Resources.Load("GhostRideParticle/bikeAccelarationInPlayArea") as AudioClip;
	
		AudioListener.volume = StaticVariables.volume;
		// Finds the persistent sound object by name; its ChangeSound sets volume 1 and plays the
		// given clip.
		GameObject.Find("AudioSource").SendMessage("ChangeSound",_backgroundSound);
		
		gameConfigs.mee.runActions(gameConfigs.INGAME_page);
		print("calling add in INGAME");
    }

	/// <summary>
	/// Bike and character numbers are zero-based while resource names start at 1, so bikeNumber 0
	/// loads Bike1; the rider is parented to the bike's seat for that character and reset to zero
	/// local offset and unit scale.
	/// </summary>
	private void SpawnPlayer(Vector3 _pos){
		_player = Resources.Load("GhostRideBikes/Bike"+(StaticVariables.bikeNumber+1)) as GameObject;
		GameObject _createPlayer = Instantiate(_player,_pos,Quaternion.identity)as GameObject;
        _motorCycle = _createPlayer.GetComponent<MotorCycleControll>();
        _player = Resources.Load("GhostRideCharacters/Character"+(StaticVariables.characterNumber+1)) as GameObject;
  		
        _characterPos = _motorCycle._characterPositions[StaticVariables.characterNumber].transform;
        _createPlayer = Instantiate(_player, _characterPos.position, _characterPos.rotation) as GameObject; 
        _createPlayer.transform.parent = _characterPos;
        _createPlayer.transform.localPosition = Vector3.zero;
        _createPlayer.transform.localScale = new Vector3(1,1,1);
         _motorCycle._character = _createPlayer.gameObject;
	}
	
	// Update is called once per frame
	void Update()
	{
		
		if(Input.GetKeyDown(KeyCode.L)){
			LevelComplete();
		}
		
		
		// Whole seconds since Start plus time carried over from before a checkpoint: 30 s here
		// with 42 carried gives 72.
		float time = Mathf.Floor(Time.time - startTime);
		StaticVariables.gameTime = Mathf.Floor(time +StaticVariables.tempGameTime  ) ;

        // After GameOver the display freezes at its last values while gameTime keeps counting.
        if (_gameState != GameStates.GameEnd )
		{	
		
            coinsText.text = StaticVariables.coinCount.ToString();          
            timeText.text = SetTimerFormat(StaticVariables.gameTime);
        }

     


    }
	
	/// <summary>
	/// Minutes and two-digit seconds: 125 gives "2:05".
	/// </summary>
	string SetTimerFormat(float _time)
    {
        float min = Mathf.Floor(_time / 60);
        float sec = Mathf.Floor(_time % 60);
        return string.Format("{0:0}:{1:00}",min, sec);

    }


    /// <summary>
    /// Copies the current follow target's pose into endTarget and follows that instead, so the
    /// camera stops tracking the bike.
    /// </summary>
    public void EndLevel()
    {
	
		AudioSource.PlayClipAtPoint(_levelendSound,Vector3.zero);
        _camera.endLevel = true;
        _camera.endTarget.position = _camera.target.position;
        _camera.endTarget.rotation = _camera.target.rotation;
        _camera.target = _camera.endTarget;        
    }

    /// <summary>
    /// Making the three bodies kinematic halts them in place; LevelComplete releases them before
    /// loading the next scene.
    /// </summary>
    public void StopBIke()
    {
        _motorCycle.body.rigidbody.isKinematic = true;
        _motorCycle.frontWheel.rigidbody.isKinematic = true;
        _motorCycle.rearWheel.rigidbody.isKinematic = true;
        _motorCycle.isControllable = false;
        Invoke("LevelComplete", 3.0f);
    }

    void LevelComplete()
    {
        _motorCycle.body.rigidbody.isKinematic = false;
        _motorCycle.frontWheel.rigidbody.isKinematic = false;
        _motorCycle.rearWheel.rigidbody.isKinematic = false;
        Application.LoadLevel("LevelComplete");
    }
	
	public void GameOver()
	{
		_gameState = GameStates.GameEnd;
		
		AudioSource.PlayClipAtPoint(_deadSound,Vector3.zero);
		
		// Only the first death after a checkpoint records the time; later deaths keep that value,
		// so the clock resumes from the first one.
		if(StaticVariables.tempGameTime == 0 && StaticVariables.checkPointCrossed){
			StaticVariables.tempGameTime = StaticVariables.gameTime;
		}
		_motorCycle.Dead();	
		
		// Same rule for coins: 15 coins at that death means the reloaded level starts at 15.
		if(StaticVariables.checkPointCrossed && StaticVariables.coinTempCount==0){
			StaticVariables.coinTempCount = StaticVariables.coinCount;
		}
		_bloodEffect.SetActive(true);
		
		
		_camera.lookAtTarget = false;
		_camera.dontLook = true;
		Instantiate(_largeBloodParticle,_motorCycle.body.transform.position + new Vector3(0,0,-1),Quaternion.identity);
		// Shifts the camera one unit along x over half a second.
		iTween.MoveAdd((_camera.transform).gameObject,iTween.Hash("x",1.0f,"easeType",iTween.EaseType.linear,"time",0.5f));
		
		
		
		_motorCycle.isControllable = false;
		_motorCycle.throttleTexture.enabled = false;
        _motorCycle.brakeTexture.enabled = false;
		// Leaves 1.5 seconds for the death effects before the fail scene.
		Invoke("LevelFail",1.5f);
		
	}
	
	public void LevelFail(){
		Application.LoadLevel("LevelFail");
		// The sound source survives scene loads, so it can switch to the fail clip after the load
		// is requested.
		GameObject.Find("AudioSource").SendMessage("ChangeSound",levelFailSound);
	}
    /// <summary>
    /// Toggles between paused and running; a time scale of 0 stops physics and time-scaled updates
    /// while the pause screen replaces the controls.
    /// </summary>
    public void OnPauseClick()
    {
        if (!gamePaused)
        {
            gamePaused = true;
            _pauseScreen.SetActive(true);
            _Controlls.SetActive(false);
            Time.timeScale = 0;
        }
        else
        {
            gamePaused = false;
			_pauseScreen.SetActive(false);
			_Controlls.SetActive(true);
            Time.timeScale = 1;

        }
	
		
		
    }

	/// <summary>
	/// Toggles the stored volume between 1 and 0 and the sound icon; AudioListener.volume takes the
	/// stored value when the next scene's Start runs.
	/// </summary>
	public void OnSoundClick(){
	
		
		if(!StaticVariables.soundPlaying){
			StaticVariables.soundPlaying = true;
			StaticVariables.volume = 1;
			_motorCycle._controllerTexture.SoundOn();
		}
		else{
			StaticVariables.soundPlaying = false;
			StaticVariables.volume = 0;
			_motorCycle._controllerTexture.SoundOff();
		}
	}
	
	public void OnUnPauseClick(){
		Time.timeScale = 1;
	}

    void Reload()
    {
        Application.LoadLevel("LoadingScene");
    }
	
	/// <summary>
	/// Ends the automatic ride: control returns to the player and the bike's body starts from rest.
	/// </summary>
	public void GameStart()
	{
		_camera.lookAtTarget = true;
		_motorCycle.AutoMaticMove = false;
		_motorCycle.body.rigidbody.velocity = Vector3.zero;
	}
	
	public void CoinCollected(Vector3 Pos){
		Instantiate(_coinCollectParticle,Pos,Quaternion.identity);
	}
}
