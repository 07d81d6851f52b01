using UnityEngine;

/// <summary>
/// The loading policy that LoadingScript reads from the "LoadAdsApp" object.
/// </summary>
public class LoadRemotePolicy : MonoBehaviour {
	public int loadTime = 5;
	public int showTime = 2;
	public int caseToUse = 2;
}
