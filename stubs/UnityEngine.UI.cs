// Stand-in for Unity's UI module (UnityEngine.UI): a Button with the interactable flag the scripts set.
namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
