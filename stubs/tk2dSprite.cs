// Stand-in for the 2D Toolkit sprite (tk2dSprite): only the colour that CoinController and GasController fade. Nothing
// is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public Color color = new Color (1, 1, 1, 1);
}
