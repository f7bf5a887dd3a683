/*
 * Keeps a font name string, and fontAlici copies its argument into font.
 */
using UnityEngine;
using UnityEngine.UI;
public class fontShow : MonoBehaviour
{
	public string font;
	public Font bebas,offroad;

	void fontAlici(string x){
		font = x;
	}
}
