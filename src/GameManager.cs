/*
 * Keeps one GameManager as a lazily created singleton and loads progress from PlayerPrefs when it
 * starts. The instance getter returns a GameManager already in the scene if there is one, and
 * otherwise builds a persistent object for it. Start then reads unlocked levels and rating state,
 * and counts this launch.
 */
using UnityEngine;

  public class GameManager : MonoBehaviour {
	
 	// Static singleton property
	private static GameManager _instance;
  private int _currency; 
  private int _GameCounter; 
  private bool _rated; 
  private bool _testMode; 
  private int _levelNumber=1; 
  private int _vehicleNumber=1;
  private int _unlockedvehicleNumber=1;   
  private GameOverState _gameOverState;   
  private int _unlockedLevels=GameConfigurations.UnlockedLevelsAtStart;

	/// <summary>
	/// True only after the instance getter has assigned _instance; Start alone does not set it.
	/// </summary>
	public static bool isActive
	{
		get { return _instance != null; }
	}

	public static GameManager instance{
		get { 
			if(_instance==null){
				
				_instance= (GameManager) FindObjectOfType(typeof(GameManager));
				
				// DontDestroyOnLoad keeps a created manager across scene loads; a manager found in
				// the scene is not marked this way here.
				if(_instance == null)
				{
          GameObject go=new GameObject("_gamemanager");
          DontDestroyOnLoad(go);
					_instance = go.AddComponent<GameManager>();
				}
			}
			return _instance; 
		}
  }

  // Use this for initialization
  public void Start () {
  Debug.Log("GameManager StartCalled From Scene: "+Application.loadedLevelName);
  Debug.Log("Initilizing GameManager");
  LoadPersistantProperites();
    
  }
  
  // Update is called once per frame
  void Update () {

  }


  //Loads Persistant Properites of GameManager such as unlocked levels, rating state and game count.
	void LoadPersistantProperites ()
	{
		Debug.Log ("Loading Persistant Properites of GameManger");
		// Starting load of our previously saved levels and completion
		
		  //level Number starts with 1
			_unlockedLevels = PlayerPrefs.GetInt("unlockedLevelsKey", GameConfigurations.UnlockedLevelsAtStart);
		   
       // Any stored value other than the exact string true leaves _rated at its default of false.
       if(PlayerPrefs.GetString("Rateuskey")=="true")
       _rated=true; 
       
       
        
        // Counts each Start: a stored 4 becomes 5 and is saved immediately.
        _GameCounter=PlayerPrefs.GetInt("gamecountkey", 0);
       _GameCounter++; 
       PlayerPrefs.SetInt("gamecountkey",_GameCounter); 
       PlayerPrefs.Save();

	}


  public void Rateus()
  {
    _rated=true; 
    PlayerPrefs.SetString("Rateuskey","true"); 
       PlayerPrefs.Save();
  }
  
  /// <summary>
  /// Advances only the in-memory level number; nothing is written to PlayerPrefs.
  /// </summary>
  public void LevelCompleted()
  {
    _levelNumber++; 
    
  }
  
   public int LevelNumber
  {
    get {return _levelNumber;}
    set {_levelNumber=value;}
  }
  
     public int VeichleNumber
  {
    get {return _vehicleNumber;}
    set {_vehicleNumber=value;}
  }
     public int Currency
  {
    get {return _currency;}
    set {_currency=value;}
  }

  public int GameCounter{
    get {return _GameCounter;}
  }

	public bool TestMode
	{
		get { return _testMode;}
		set { _testMode = value;}
	}

	  
	  public GameOverState gameOverState
	{
		get {return _gameOverState;}
		set {_gameOverState=value;}
  }
}
