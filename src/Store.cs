/*
 * A car-selection store screen. It keeps a selected index i from 0 to 9 and shows the selected car
 * and its two neighbours, that car's stats, and its price tag if the car is not owned. It also
 * sets the start button to a play or a purchase sprite from ownership flags stored in PlayerPrefs.
 * Start restores i from "currentcar", next and previous wrap i and repeat the same display logic,
 * and Update eases the camera toward the selected car's pose each frame. load treats the button
 * sprite as the ownership signal: play loads a level, and otherwise buy either spends "cash" or
 * opens the in-app dialog.
 */
using UnityEngine;
using UnityEngine.UI;
public class Store : MonoBehaviour {
	/// <summary>
	/// Indexed by the same car index as stats, Prices, carPositions and CarEularAngle. The loops
	/// index stats and Prices up to cars.Length, so those arrays need at least as many entries as
	/// cars.
	/// </summary>
	public GameObject[] cars;
	/// <summary>
	/// Camera target position per car index. Update reads it with i, which runs 0 to 9, so it needs
	/// at least ten entries, as does CarEularAngle.
	/// </summary>
	public Vector3[] carPositions;
	public Vector3[] CarEularAngle;
	public Transform Cam;
	/// <summary>
	/// Selected car index. next and previous keep it in 0..9 by wrapping.
	/// </summary>
	int i;

	/// <summary>
	/// PreviousCar and NextCar are hidden on each press and re-shown one second later by active, so
	/// the buttons cannot be pressed again while the camera is still gliding.
	/// </summary>
	public GameObject PreviousCar;
	public GameObject NextCar;
	/// <summary>
	/// Its sprite doubles as ownership state: load compares it against play to decide between
	/// loading a level and buying.
	/// </summary>
	public Button start;
	public Sprite play;
	public Sprite Purchase;
	/// <summary>
	/// A car's price tag is shown only while that car is selected and its ownership flag is 0.
	/// Index 0 never gets a tag.
	/// </summary>
	public GameObject[] Prices;
	/// <summary>
	/// Shown in place of storeUI when buy finds too little cash. Escape or cloaseInapp swaps them
	/// back.
	/// </summary>
	public GameObject InappDialog;
	public Text cash;
	public GameObject storeUI;
	public AudioClip click;
	public GameObject music;
	public GameObject[] stats;
	
	
	void Start () {
		
		// The tag check stops a second music object from spawning when this scene loads again,
		// provided the spawned object carries the "music" tag.
		if(GameObject.FindGameObjectsWithTag("music").Length == 0)
		{
			DontDestroyOnLoad(Instantiate(music, transform.position, Quaternion.identity));
		}
		
		// Defaults to 0 when nothing has been saved yet.
		i = PlayerPrefs.GetInt("currentcar",0);
		
		// Cars i-1, i and i+1 are enabled so the neighbours stay visible. For example, i=3
		// activates cars 2, 3 and 4 and disables the rest. There is no wrap here, so at i=0 only
		// cars 0 and 1 show.
		for(int y=0; y<cars.Length;y++)
		{
			if(y == i || y == i + 1 || y == i - 1)
			{
				cars[y].SetActive(true);
				
			}else{ 
					
				cars[y].SetActive(false);
				
			}
			
			// Every flag except car 0's defaults to 0, meaning not owned, so a car whose flag was
			// never written shows its price. Car 0 falls to the final else, so its tag stays
			// hidden.
			if(y == i)
			{
				stats[y].SetActive(true);
				if(i == 1){
					if(PlayerPrefs.GetInt("skyline",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 2){
					if(PlayerPrefs.GetInt("stylish",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 3){
					if(PlayerPrefs.GetInt("mustang",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 4){
					if(PlayerPrefs.GetInt("limborghini",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 5){
					if(PlayerPrefs.GetInt("dodge",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 6){
					if(PlayerPrefs.GetInt("chiron",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 7){
					if(PlayerPrefs.GetInt("bmw",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 8){
					if(PlayerPrefs.GetInt("audi",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 9){
					if(PlayerPrefs.GetInt("muscle",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else{
					Prices[y].SetActive(false);
				}
				
			}else{
				
				stats[y].SetActive(false);
				Prices[y].SetActive(false);
				
			}
			
		}
		
		// The camera starts at a neighbour's pose so that Update's lerp produces a glide onto the
		// selected car when the scene opens. At i=0 it uses index 1, because i-1 would be -1.
		if(i != 0)
		{
			Cam.position = carPositions[i-1];
			Cam.eulerAngles = CarEularAngle[i-1];
		}else{
			
			Cam.position = carPositions[i+1];
			Cam.eulerAngles = CarEularAngle[i+1];
			
		}
		
		
		//image started
		
		if(i == 0)
		{
			// Car 0's flag defaults to 1, so it counts as owned until something writes 0. Every
			// other car defaults to 0.
			if(PlayerPrefs.GetInt("gtr",1) == 1)
			{
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 1){
			if(PlayerPrefs.GetInt("skyline",0) == 1)
			{
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 2){
			if(PlayerPrefs.GetInt("stylish",0) == 1)
			{
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 3){
			if(PlayerPrefs.GetInt("mustang",0) == 1)
			{
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 4){
			if(PlayerPrefs.GetInt("limborghini",0) == 1)
			{
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 5){
			if(PlayerPrefs.GetInt("dodge",0) == 1)
			{
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 6){
			if(PlayerPrefs.GetInt("chiron",0) == 1)
			{
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 7){
			if(PlayerPrefs.GetInt("bmw",0) == 1)
			{
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 8){
			if(PlayerPrefs.GetInt("audi",0) == 1)
			{
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 9){
			if(PlayerPrefs.GetInt("muscle",0) == 1)
			{
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}
		
	}
	
	void Update () {
		
		// Escape acts as back. It first closes the in-app dialog if that is open, and otherwise
		// leaves for the menu.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Volume comes from "sound". GetFloat returns 0 when the key is absent, which makes
			// the click silent.
			AudioSource.PlayClipAtPoint(click, Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
			if(InappDialog.activeInHierarchy)
			{
				storeUI.SetActive(true);
				InappDialog.SetActive(false);
			}else{
				
			backLevel();
			}
		}
		
		
		// Rebuilt every frame, so a purchase that lowers "cash" shows at once.
		cash.text = "$ " + PlayerPrefs.GetInt("cash").ToString();
		
		// Each frame the camera covers a fixed fraction of the remaining gap, deltaTime*3. At 60
		// fps that is about 0.05, or 5% per frame, which gives an ease-out that approaches the
		// target without landing exactly on it.
		Cam.position = Vector3.Lerp((Cam.position),carPositions[i], Time.deltaTime * 3);
		
		// LerpAngle is applied per axis so that wrap-around takes the short way. Going from 350 to
		// 10 degrees turns 20 degrees, not 340.
		Cam.eulerAngles = new Vector3(Mathf.LerpAngle(Cam.eulerAngles.x,CarEularAngle[i].x,Time.deltaTime*3),Mathf.LerpAngle(Cam.eulerAngles.y,CarEularAngle[i].y,Time.deltaTime*3),Mathf.LerpAngle(Cam.eulerAngles.z,CarEularAngle[i].z,Time.deltaTime*3));
		
		
	}
	
	public void next()
	{
		
		AudioSource.PlayClipAtPoint(click, Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		// The literal 9 fixes the range at ten cars. Stepping past the last car returns to car 0.
		if(i == 9)
		{
			i = 0;
		}else{
			i++;

		}
		
		// Same neighbour and price-tag logic as Start, re-run for the new index.
		for(int y=0; y<cars.Length;y++)
		{
			if(y == i || y == i + 1 || y == i - 1)
			{
				cars[y].SetActive(true);
				
			}else{ 
					
				cars[y].SetActive(false);
				
			}
			
			if(y == i)
			{
				stats[y].SetActive(true);
				
				if(i == 1){
					if(PlayerPrefs.GetInt("skyline",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 2){
					if(PlayerPrefs.GetInt("stylish",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 3){
					if(PlayerPrefs.GetInt("mustang",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 4){
					if(PlayerPrefs.GetInt("limborghini",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 5){
					if(PlayerPrefs.GetInt("dodge",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 6){
					if(PlayerPrefs.GetInt("chiron",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 7){
					if(PlayerPrefs.GetInt("bmw",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 8){
					if(PlayerPrefs.GetInt("audi",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 9){
					if(PlayerPrefs.GetInt("muscle",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else{
					Prices[y].SetActive(false);
				}
				
			}else{
				stats[y].SetActive(false);
				Prices[y].SetActive(false);
			}
			
		}
		
		// Both arrows are hidden here, and active is scheduled by name one second later to bring
		// them back.
		PreviousCar.SetActive(false);
		NextCar.SetActive(false);
		
		Invoke("active",1);
		
		
		//image started
		
		if(i == 0)
		{
			// "currentcar" is saved only for an owned car. Browsing onto a locked car and leaving
			// keeps the last owned car that was viewed as the saved choice.
			if(PlayerPrefs.GetInt("gtr",1) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 1){
			if(PlayerPrefs.GetInt("skyline",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 2){
			if(PlayerPrefs.GetInt("stylish",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 3){
			if(PlayerPrefs.GetInt("mustang",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 4){
			if(PlayerPrefs.GetInt("limborghini",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 5){
			if(PlayerPrefs.GetInt("dodge",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 6){
			if(PlayerPrefs.GetInt("chiron",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 7){
			if(PlayerPrefs.GetInt("bmw",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 8){
			if(PlayerPrefs.GetInt("audi",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 9){
			if(PlayerPrefs.GetInt("muscle",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}
	}
	
	public void previous()
	{
		
		AudioSource.PlayClipAtPoint(click, Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		
		// Wraps from car 0 back to car 9.
		if(i == 0)
		{
			i = 9;
		}else{
			i--;
		}
		
		
		// At i=9 cars 8 and 9 are enabled, and index 10 is never reached because the loop stops at
		// cars.Length.
		for(int y=0; y<cars.Length;y++)
		{
			if(y == i || y == i + 1 || y == i - 1)
			{
				cars[y].SetActive(true);
				
			}else{ 
					
				cars[y].SetActive(false);
				
			}
			
			if(y == i)
			{
				
				stats[y].SetActive(true);
				if(i == 1){
					if(PlayerPrefs.GetInt("skyline",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 2){
					if(PlayerPrefs.GetInt("stylish",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 3){
					if(PlayerPrefs.GetInt("mustang",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 4){
					if(PlayerPrefs.GetInt("limborghini",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 5){
					if(PlayerPrefs.GetInt("dodge",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 6){
					if(PlayerPrefs.GetInt("chiron",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 7){
					if(PlayerPrefs.GetInt("bmw",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 8){
					if(PlayerPrefs.GetInt("audi",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else if(i == 9){
					if(PlayerPrefs.GetInt("muscle",0) == 0)
					{
						Prices[y].SetActive(true);
					}else{
						Prices[y].SetActive(false);
					}
					
				}else{
					Prices[y].SetActive(false);
				}
				
			}else{
				stats[y].SetActive(false);
				Prices[y].SetActive(false);
			}
			
		}
		
		
		
		PreviousCar.SetActive(false);
		NextCar.SetActive(false);
		
		Invoke("active",1);
		
		//image started
		
		if(i == 0)
		{
			// As in next, only owned cars are written to "currentcar".
			if(PlayerPrefs.GetInt("gtr",1) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 1){
			if(PlayerPrefs.GetInt("skyline",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 2){
			if(PlayerPrefs.GetInt("stylish",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 3){
			if(PlayerPrefs.GetInt("mustang",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 4){
			if(PlayerPrefs.GetInt("limborghini",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 5){
			if(PlayerPrefs.GetInt("dodge",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 6){
			if(PlayerPrefs.GetInt("chiron",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 7){
			if(PlayerPrefs.GetInt("bmw",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 8){
			if(PlayerPrefs.GetInt("audi",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}else if(i == 9){
			if(PlayerPrefs.GetInt("muscle",0) == 1)
			{
				PlayerPrefs.SetInt("currentcar",i);
				start.image.sprite = play;
			}else{
				start.image.sprite = Purchase;
			}
		}
		
	}
	
	/// <summary>
	/// Returns a minus c, so the result is negative when c exceeds a. For example, budget(20000,
	/// 25000) gives -5000.
	/// </summary>
	public int budget (int a, int c)
	{
		return a-c;
	}
	
	public void load()
	{
		AudioSource.PlayClipAtPoint(click, Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		// The sprite reference, rather than PlayerPrefs, decides the branch. This relies on Start,
		// next, previous and buy having set it for the current i.
		if((start.image.sprite) == (play) )
		{
			// When GameMnger.carLevelchecher is 0, the "levels" scene loads. Any other value is
			// passed to LoadLevel as a build index.
			if(GameMnger.carLevelchecher == 0)
			{
				Application.LoadLevel("levels");
			}else{
				
		            Application.LoadLevel(GameMnger.carLevelchecher);
			
			}
		}else{
			
			buy();
			
		}
		
		
	}
	
	/// <summary>
	/// Plays the click and then loads the "menu" scene. Escape in Update ends up here too.
	/// </summary>
	public void backLevel()
	{
	    AudioSource.PlayClipAtPoint(click, Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		Application.LoadLevel("menu");
	}
	
	
	/// <summary>
	/// Called through Invoke by its string name, so renaming it would silently stop the arrows from
	/// reappearing.
	/// </summary>
	public void active()
	{
		PreviousCar.SetActive(true);
		NextCar.SetActive(true);
		
	}
	
	public void buy()
	{
		
		// Each branch checks "cash" against that car's fixed price, then sets the ownership flag,
		// saves "currentcar", deducts the price, hides the tag and switches the button to play.
		// For example, i=1 with 30000 cash leaves 5000 and sets "skyline" to 1. With 20000 the
		// in-app dialog opens instead. At i=0 no branch matches, so nothing changes.
		if(i == 1)
		{
			if(PlayerPrefs.GetInt("cash",0) >= 25000)
			{
				PlayerPrefs.SetInt("skyline",1);
				// Reads "cash" fresh, without a default, just after the check above has confirmed
				// it covers the price.
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")-25000);
				PlayerPrefs.SetInt("currentcar",i);
				Prices[i].SetActive(false);
				start.image.sprite = play;
			}else{
				
				// The store UI is hidden while the dialog is up. cloaseInapp or Escape restores
				// it.
				storeUI.SetActive(false);
				InappDialog.SetActive(true);
			}
			
		}else if(i == 2)
		{
			
			if(PlayerPrefs.GetInt("cash",0)>= 48000)
			{
				
				PlayerPrefs.SetInt("stylish",1);
				PlayerPrefs.SetInt("currentcar",i);
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")-48000);
				
				Prices[i].SetActive(false);
				start.image.sprite = play;
			
			}else
			{
				
				storeUI.SetActive(false);
				InappDialog.SetActive(true);
			}
			
		}else if(i == 3)
		{
			
			if(PlayerPrefs.GetInt("cash",0)>= 67000)
			{
				
				PlayerPrefs.SetInt("mustang",1);
				PlayerPrefs.SetInt("currentcar",i);
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")-67000);
				Prices[i].SetActive(false);
				start.image.sprite = play;
			
			}else
			{
				
				storeUI.SetActive(false);
				InappDialog.SetActive(true);
			}
			
		}else if(i == 4)
		{
			
			if(PlayerPrefs.GetInt("cash",0)>= 86000)
			{
				PlayerPrefs.SetInt("limborghini",1);
				PlayerPrefs.SetInt("currentcar",i);
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")-86000);
				Prices[i].SetActive(false);
				start.image.sprite = play;
			
			}else{
				
				storeUI.SetActive(false);
				InappDialog.SetActive(true);
				
			}
			
		}else if(i == 5)
		{
			
			if(PlayerPrefs.GetInt("cash",0)>= 110000)
			{
				
				PlayerPrefs.SetInt("dodge",1);
				
				PlayerPrefs.SetInt("currentcar",i);
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")-110000);
				Prices[i].SetActive(false);
				start.image.sprite = play;
			
			}else{
				
				storeUI.SetActive(false);
				InappDialog.SetActive(true);
				
			}
			
		}else if(i == 6)
		{
			
			if(PlayerPrefs.GetInt("cash",0)>= 137000)
			{
				PlayerPrefs.SetInt("chiron",1);
				
				PlayerPrefs.SetInt("currentcar",i);
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")-137000);
				Prices[i].SetActive(false);
				start.image.sprite = play;
			
			}else{
				
				storeUI.SetActive(false);
				InappDialog.SetActive(true);
				
			}
			
		}else if(i == 7)
		{
			
			if(PlayerPrefs.GetInt("cash",0)>= 175000)
			{
				
				PlayerPrefs.SetInt("bmw",1);
				
				PlayerPrefs.SetInt("currentcar",i);
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")-175000);
				Prices[i].SetActive(false);
				start.image.sprite = play;
			
			}else{
				
				storeUI.SetActive(false);
				InappDialog.SetActive(true);
				
			}
			
		}else if(i == 8)
		{
			
			if(PlayerPrefs.GetInt("cash",0)>= 210000)
			{
				PlayerPrefs.SetInt("audi",1);
				PlayerPrefs.SetInt("currentcar",i);
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")-210000);
				
				Prices[i].SetActive(false);
				start.image.sprite = play;
				
			}else{
				
				storeUI.SetActive(false);
				InappDialog.SetActive(true);
				
			}
			
		}
		else if(i == 9)
		{
			
			// The highest price. Prices rise with the index, from 25000 for car 1 to 255000 for
			// car 9.
			if(PlayerPrefs.GetInt("cash",0)>= 255000)
			{
				
				PlayerPrefs.SetInt("muscle",1);
				PlayerPrefs.SetInt("currentcar",i);
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")-255000);
				Prices[i].SetActive(false);
				start.image.sprite = play;
				
			}else{
				
				storeUI.SetActive(false);
				InappDialog.SetActive(true);
				
			}
			
		}
		
		
		
		
	}
	
	/// <summary>
	/// Reverses buy's short-cash path: the store UI returns and the dialog closes. It does the same
	/// as the Escape branch in Update, with a click played first.
	/// </summary>
	public void cloaseInapp()
	{
		AudioSource.PlayClipAtPoint(click, Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		storeUI.SetActive(true);
		InappDialog.SetActive(false);
		
	}
	
	
		
	
	
}
