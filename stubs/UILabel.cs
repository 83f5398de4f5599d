// stand-in for NGUI's UILabel: a script that holds the text the HUD shows
public class UILabel : UnityEngine.MonoBehaviour {
	public string text;
}
