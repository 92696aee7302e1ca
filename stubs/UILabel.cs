// Stand-in for NGUI's UILabel: a widget that shows a text; each new text is printed.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	string shown;

	public string text
	{
		get => shown;
		set { if (shown != value) Engine.Print(gameObject.name + " reads " + value); shown = value; }
	}
}
