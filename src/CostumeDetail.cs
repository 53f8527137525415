/*
 * Toggle handler for the StyleSceneCanvas on canvas: switching on saves the costume and then
 * selects its button, switching off resets the selection, and a sound plays either way.
 */
using UnityEngine;
using UnityEngine.UI;

public class CostumeDetail : MonoBehaviour {

	public GameObject canvas;

	public void OnChange() {
            SoundManager.Instance.PlaySE(10);
        
        if (GetComponent<Toggle>().isOn)
        {
            canvas.GetComponent<StyleSceneCanvas>().SaveCostume();
            canvas.GetComponent<StyleSceneCanvas>().SelectCostumeButton();
        } else
        {
            canvas.GetComponent<StyleSceneCanvas>().ResetSelect();
        }
	}
}
