// Stand-in for the NGUI widgets (not NGUI itself): the members the scripts use. Nothing is drawn;
// a click reaches the scripts as the OnClick message that the host sends.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public float fillAmount = 1f;
	public Color color = Color.white;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}
