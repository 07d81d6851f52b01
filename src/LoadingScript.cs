/*
 * Runs in the loading scene. It reads loadTime, showTime and caseToUse from the LoadRemotePolicy
 * on "LoadAdsApp", then picks one of three flows that mix a timed progress animation with an
 * optional interstitial ad before Next opens GameManager.nextLevelname. An ad is offered only
 * while MyAdsManager reports fewer than four shown and one is loaded, and CancelInvoke stops the
 * repeating timers before leaving.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {

	
	int loadTime = 5;
	int showTime = 2;
	int caseToUse = 2; 
	GameObject canvasPause;
		int timeSpend = -1;
	
	// Use this for initialization
	void Start () {
		MyAdsManager.HideBanner();
		
		
		loadTime = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().loadTime;
		showTime = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().showTime;
		caseToUse = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().caseToUse ;
		
		GameObject.Find("panel").GetComponent<Animator>().enabled =false;
		
		switch(caseToUse){
			
				case 1:
					// Case 1 counts from 0, so with loadTime 5 the once-a-second loadingCase
					// reaches 5 after five ticks and moves on.
					timeSpend=0;
					docase1();
					break;
					
				case 2:
					
					timeSpend=-1;
					docase2();
					break;
					
				case 3:
					timeSpend=-1;
					docase3();
					break;
			
				
			
			
		}
		
		
	}

    void loadingCase()
    {
        timeSpend++;
        Debug.Log("timer " + timeSpend);
			
			
			if(timeSpend>=loadTime)
			{
			    CancelInvoke();
				Next();
			}
		
    }
	public void startCaseone(){
			canvasPause.SetActive(true);
			// A speed of 2/loadTime stretches the panel animation over the load; for loadTime 5
			// the speed is 0.4.
			float animationShow= 2f/loadTime;
			Debug.Log("animationShow "+ animationShow);
			GameObject.Find("panel").GetComponent<Animator>().speed =animationShow;
			
			GameObject.Find("panel").GetComponent<Animator>().enabled =true;
			
			InvokeRepeating("loadingCase", 1f, 1f);
		}
	
	void docase1()
	{
		canvasPause= GameObject.Find("Canvas");

        canvasPause.SetActive(false);

        if (MyAdsManager.GetNumAdsShow() < 4)
        {
            Debug.Log("MyAdsManager.interstitial.IsLoaded()  " + MyAdsManager.interstitial.IsLoaded());
            if (MyAdsManager.interstitial.IsLoaded())
            {
                // The canvas stays hidden while the ad shows, and the loading UI returns half a
                // second later.
                Invoke("startCaseone", 0.5f);
                MyAdsManager.ShowInterStitial();
					
            }
            else
            {
                startCaseone();
					
            }
        }
		else {
			startCaseone();
		}
        
		
	}
	
	void docase2(){
			
			GameObject.Find("panel").GetComponent<Animator>().speed =2f/loadTime;
			
			GameObject.Find("panel").GetComponent<Animator>().enabled =true;
				// Called once right away, which moves timeSpend from -1 to 0 before the repeating
				// ticks start.
				doLoadingCount();
				if(loadTime==0)
				{
					if(MyAdsManager.GetNumAdsShow()<4){
						if(MyAdsManager.interstitial.IsLoaded()){
							CancelInvoke();
							MyAdsManager.ShowInterStitial();
						}
						else
						{  
							Next();
						}
					}
					else {
						Next();
					}			


				}
				else
				{
					InvokeRepeating("doLoadingCount", 1f, 1f);
				}
		
	}
	
	void docase3(){
		GameObject.Find("Canvas").SetActive(false);
		
		
		if(MyAdsManager.GetNumAdsShow()<4){
				if(MyAdsManager.interstitial.IsLoaded()){

					MyAdsManager.ShowInterStitial();
				}
			}
		
		// Case 3 waits for nothing and leaves straight after the ad request.
		Next();
	}

    void ShowInterStitial()
    {
        if (MyAdsManager.GetNumAdsShow() < 4 && MyAdsManager.interstitial.IsLoaded())
        {
            CancelInvoke();
            Next();
            MyAdsManager.ShowInterStitial();
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
		void doLoadingCount()	{
				timeSpend++;
				
				// With loadTime 5 and showTime 2, ticks 2 to 4 each try an interstitial and tick 5
				// leaves; if an ad is shown, the timer is cancelled and the scene is left at once.
				if(timeSpend>=loadTime)
				{		Debug.Log("Done Loading");
					CancelInvoke();
					Next();
				}
				else if(timeSpend>=showTime)
				{
					ShowInterStitial();
				}
			
			
				
			
	}





public void Next(){

	Application.LoadLevel(GameManager.nextLevelname);

}

void OnDestroy()
    {
   }

}
