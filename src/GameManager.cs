/*
 * Bundles shared game services behind static methods: scene changes through a "Loading" scene,
 * background music, random one-shot reward sounds whose length is remembered, a touch effect
 * spawned at each click, and banner and interstitial calls passed through to MyAdsManager. The
 * static fields are filled in Start, so the static sound methods depend on a GameManager having
 * started first.
 */
using System;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	private static AudioSource myAu;
	public AudioClip[] backMusic;
	public AudioClip[] Au_good;
	public AudioClip[] Au_dressUp;
	public static string myURL = "market://search?q=pub:Sample+Games";
    private static GameObject _HomeDialog;
    private static GameObject _QuitDialog;
    /// <summary>
    /// The loading scene's script reads this to know which level to open after "Loading".
    /// </summary>
    public static string nextLevelname;

    public GameObject WinnerEffect;
    public GameObject TouchEffect;
	
	public GameObject QuitDialog;
	
	/// <summary>
	/// Static copies of the inspector arrays, so the static Play methods can reach them without an
	/// instance.
	/// </summary>
	static AudioClip[] Au_good_temp;
    static AudioClip[] Au_dressUp_temp;
	
	static float soundLength;


    private static GameObject touchTempEffect;

    public static void LoadLevel(string nameLevel){
		nextLevelname = nameLevel;
		Application.LoadLevel("Loading");
	}
	
	public void changeBackGround(int ID){
		GetComponent<AudioSource>().clip =backMusic[ID] ;
		GetComponent<AudioSource>().Play ();
	}
	// Use this for initialization
	void Awake () {


    }
	void Start () {
		myAu = GetComponent<AudioSource>();
		
		Au_dressUp_temp = Au_dressUp;
		Au_good_temp = Au_good;
		
		
	}
	// Update is called once per frame
	void Update () {
        if (TouchEffect !=null )
        if (Input.GetMouseButtonDown(0))
        {
            // Converts the click to world space and sets z to 0, so the effect sits on the 2D
            // plane.
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            pos.z = 0;
            Instantiate(TouchEffect, pos, Quaternion.identity);
        }
	}

	
	public static void PauseSound(){
		myAu.Pause ();
	}
	public static void PlaySound(){
		myAu.Play ();
	}
	public static void PlayGood(){
		// Random.Range with ints excludes the upper bound, so any index from 0 to Length-1 can be
		// picked.
		AudioClip au = Au_good_temp[UnityEngine.Random.Range(0,Au_good_temp.Length)];
		AudioSource.PlayClipAtPoint(au,Vector3.zero);
		

		// Kept so that getSoundLength can report how long the last reward sound lasts.
		soundLength = au.length;
	}
	
	public static void PlayDressUp(){
		
		AudioClip au =Au_dressUp_temp[UnityEngine.Random.Range(0, Au_dressUp_temp.Length)];
		AudioSource.PlayClipAtPoint(au,Vector3.zero);
		

		soundLength = au.length;

		
	}

	public static float getSoundLength(){
		
		return soundLength;
	}

    public static void showHomeDialog()
    {
        if (_HomeDialog == null)
        {
        }

    }

	public void showQuitDialog(){
		QuitDialog.SetActive(true);
	}

    public static void ShowBanner()
{
	MyAdsManager.ShowBanner();
}

public static void HideBanner()
{
	MyAdsManager.HideBanner();
}

public static void ShowInterStitial()
{
	MyAdsManager.ShowInterStitial();
}

void OnDestroy(){
}

}
