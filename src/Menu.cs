/*
 * Runs a main menu drawn with immediate-mode GUI over a splash image, with three screens chosen by
 * isQuit and isSetting: a quit confirmation, a volume settings dialog and the main screen. Start
 * caches the screen size, styles the font and normalizes the saved "MusicOn" and "SoundOn"
 * strings. Update reloads volumes from PlayerPrefs each frame, while OnGUI writes slider changes
 * back, so they take effect on the next frame. The main screen scrolls a title and swings a needle
 * whose motion also drives the audio pitch.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Menu : MonoBehaviour {
	
	public Texture settingClose,spalsh,settingDialog;
	public  bool isSetting;
	private bool isCLicked;
	public Texture musicOnText,musicOffText,texSoundOn,texSoundOff,texNo,texYes,texQuit;
	public Texture BG;
	public Texture2D Needle;
	public Texture OBar,RBar;
	public Texture2D Point;
	public Texture Music,Sound;
	
	public  float MVol = 0.5f,SVol=0.5f;
	public Texture slider,InerSlider;
	
	private Texture soundPop;
	public Texture closebuttondialog;
	public GUISkin mySkin; 
	/// <summary>
	/// Screen size is read once, when the menu starts.
	/// </summary>
	private float SW,SH;
	private bool soundSetting;
	public bool isQuit;
	private bool istexTryMe = true;
	public bool ExitChk;
	public AudioClip buttonClick;
	public bool closeDialog = true;
	public float timing;
	public float Speed;
	public float TopSpeed = 200;
	public float SpeedFactor;
	public float RotAngle = -30;
	public AudioClip EngineSound;
	public float pitch;
	/// <summary>
	/// These three flags hold the needle's state. startMeter only gates the first descent and stays
	/// false after the first peak.
	/// </summary>
	public bool increment = true,decrement = true,startMeter = true;


	public GUIStyle FontSize;
	public Font FontType;
	public Texture title;
	public float tilteWidth=1;
	
	
    public virtual void Start()
	{
		SW = Screen.width; SH = Screen.height;
		// The font size is 5% of the screen width, so a 1280 px width gives a 64-point font.
		FontSize.fontSize = (int)(SW*0.05f);
		FontSize.normal.textColor = Color.green;
		FontSize.font = FontType;
		if(!PlayerPrefs.HasKey("MusicOn"))
		PlayerPrefs.SetInt("MusicOn", 1);
		Time.timeScale = 1;

		// Any stored value other than "False", including a missing string, is rewritten as "True".
		if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			PlayerPrefs.SetString("MusicOn", "False");
			PlayerPrefs.Save();
		}else{
			PlayerPrefs.SetString("MusicOn", "True");
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			PlayerPrefs.SetString("SoundOn", "False");
			PlayerPrefs.Save();
		}else{
			PlayerPrefs.SetString("SoundOn", "True");
			PlayerPrefs.Save();
		}
        
		LoadMyResources();
	}

    public virtual void Update()
	{
		
		if(PlayerPrefs.HasKey("MusicVol"))
			MVol = PlayerPrefs.GetFloat("MusicVol");
		else
			MVol = 0.5f;
		if(PlayerPrefs.HasKey("SoundVol"))
			SVol = PlayerPrefs.GetFloat("SoundVol");
		else
			SVol = 0.5f;
		
		// Music volume is applied every frame, so a slider value saved in OnGUI is heard on the
		// next frame.
		audio.volume = MVol;
		if(timing > 10){timing =10;}
		Speed = Time.deltaTime *1000;
		// With settings open, Escape fails the first test and falls to the second, which closes
		// settings instead of toggling the quit dialog.
		if(Input.GetKeyDown(KeyCode.Escape) && !isSetting)
		{
			isQuit = !isQuit;
		}
		else if(Input.GetKey(KeyCode.Escape))
		{
			isSetting = false;
		}
		
		if(PlayerPrefs.GetString("MusicOn") == "True")
		AudioListener.pause = false;
		if(PlayerPrefs.GetString("MusicOn") == "False")
		AudioListener.pause = true;
	}
	
    public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,SW,SH),spalsh);

		GUI.skin = mySkin;
		// The quit and settings screens both set the listener volume to 0; only the main screen
		// sets it back to 1.
		if(isQuit == true){ 
			AudioListener.volume =0;
			
			print("pressed");
			GUI.DrawTexture(new Rect(0,0,SW,SH),texQuit);
			
			if(GUI.Button (new Rect(SW*0.4f,SH*0.48f,SW*0.2f,SH*0.1f),string.Empty, mySkin.customStyles[16]))//No
			{
				isQuit = false;
			}
			if(GUI.Button (new Rect(SW*0.4f,SH*0.33f,SW*0.2f,SH*0.1f),string.Empty, mySkin.customStyles[17]))//yes
			{
				
				Application.Quit();
			}
						
			
			print("Yes button clicked");
				
		}
		else if(isSetting ==true && isQuit == false)
		{
			ExitChk = true;
			AudioListener.volume =0 ;
			
			GUI.DrawTexture(new Rect(0,0,SW,SH),settingDialog);
			GUI.DrawTexture(new Rect(SW*0.47f,SH*0.25f,SW*0.08f,SH*0.08f),Sound);
			GUI.DrawTexture(new Rect(SW*0.23f,SH*0.35f,SW*0.55f,SH*0.05f),slider);
			// The filled width scales with volume, so SVol 0.5 gives 0.47 × 0.5 = 0.235 of the
			// screen width.
			GUI.DrawTexture(new Rect(SW*0.27f,SH*0.355f,SW*(0.47f*SVol),SH*0.04f),InerSlider);
			SVol = GUI.HorizontalSlider(new Rect(SW*0.29f,SH*0.375f,SW*0.475f,SH*0.07f),SVol,0.0f,1.0f);
			GUI.DrawTexture(new Rect(SW*0.47f,SH*0.44f,SW*0.08f,SH*0.08f),Music);
			GUI.DrawTexture(new Rect(SW*0.23f,SH*0.54f,SW*0.55f,SH*0.05f),slider);
			GUI.DrawTexture(new Rect(SW*0.27f,SH*0.545f,SW*(0.47f*MVol),SH*0.04f),InerSlider);
			MVol = GUI.HorizontalSlider(new Rect(SW*0.29f,SH*0.565f,SW*0.475f,SH*0.07f),MVol,0.0f,1.0f);
			
			// Both volumes are saved on every GUI call while settings are open, and Update reads
			// them back.
			PlayerPrefs.SetFloat("MusicVol",MVol);
			PlayerPrefs.SetFloat("SoundVol",SVol);
		}
		else 
		{
			AudioListener.volume = 1;
			
			// The title's x runs from SW, just off the right edge, down to -SW and then wraps.
			// That is 2 / 0.002 = 1000 OnGUI calls per pass.
			tilteWidth-=0.002f;
			if(tilteWidth < -1){tilteWidth=1;}

			GUI.DrawTexture(new Rect(0,0,SW,SH),BG);
			GUI.DrawTexture(new Rect(SW*	tilteWidth,SH*0.025f,SW*0.98f,SH*0.13f),title);
			
			// The needle rises 0.25 degrees per call, so going from -30 to past 220 takes about
			// 1000 calls. It then drops at 0.5 per call, about 500 calls back. Pitch moves the
			// same way and is clamped to 0.5–3 below.
			if(increment == true)
			{
				RotAngle += 0.25f;
				pitch +=0.0025f;
			}
			
			if(RotAngle > 220){increment = false; decrement = true; startMeter = false;}
			
			if(decrement == true && startMeter == false)
			{
				RotAngle -= 0.5f;
				pitch -=0.005f;
				if(RotAngle <= -30){decrement = false; increment = true;}
			}
			
			if(pitch > 3){pitch = 3;}
			if(pitch < 0.5f){pitch = 0.5f;}
			
			audio.pitch = pitch;
			
			if(GUI.Button (new Rect(SW*0.13f,SH*0.72f,SW*0.06f,SH*0.08f),string.Empty, mySkin.customStyles[1]))
			{
				isSetting = true;
			}
			if(GUI.Button (new Rect(SW*0.47f,SH*0.48f,SW*0.065f,SH*0.08f),string.Empty, mySkin.customStyles[2])){
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games+Team");
			}
			if(GUI.Button (new Rect(SW*0.7f,SH*0.18f,SW*0.13f,SH*0.15f),string.Empty, mySkin.customStyles[4])){
				
			}//other products
			if(GUI.Button (new Rect(SW*0.44f,SH*0.615f,SW*0.12f,SH*0.255f),string.Empty, mySkin.customStyles[0]))
			{
				AudioListener.volume = 1;
				StartCoroutine(Load());
				Application.LoadLevel(1);
			}//Continue
			
			// This rotates the GUI matrix for every later draw in this call, so it comes last and
			// only the needle turns, around a pivot near its right end.
			GUIUtility.RotateAroundPivot(RotAngle,new Vector2(SW*0.31f,SH*0.7f));
			GUI.DrawTexture(new Rect(SW*0.215f,SH*0.7f,SW*0.1f,SH*0.01f),Needle);
			
		}
	}
	public virtual void LoadMyResources()
	{
		soundPop = (Texture) Resources.Load("pop up",typeof(Texture));
		closebuttondialog = (Texture) Resources.Load("close",typeof(Texture));
	}
	
	
	/// <summary>
	/// Starts the large device activity indicator, then waits zero seconds before the coroutine
	/// ends.
	/// </summary>
	public virtual IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}
}
