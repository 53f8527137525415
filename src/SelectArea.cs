/*
 * Hover target for one tower floor. Start hides the extra area's floor, and this object, until
 * that area is cleared. Entering and leaving the pointer each send Move with this floor to the
 * tower. touchJudge stops repeated enters from resending until an exit.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SelectArea : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {

	public int floor;
	public GameObject tower;
	private bool touchJudge;

	void Start(){
		touchJudge = false;

		// Only the extra area is hidden while locked; other floors above the cleared one stay
		// visible.
		if (floor > PlayerPrefs.GetInt("LastClearedArea")){
			if (floor == (int)GlobalManager.Area.AREAEX){
				tower.transform.GetChild(floor).gameObject.SetActive(false);
				gameObject.SetActive(false);
			}
		}else{
			if (floor == (int)GlobalManager.Area.AREAEX && PlayerPrefs.GetInt("LastClearedArea") == (int)GlobalManager.Area.AREAEX){
				tower.transform.GetChild(floor).gameObject.SetActive(true);
				gameObject.SetActive(true);
			}
		}
	}

	public void OnPointerEnter(PointerEventData eventData){
		if (touchJudge){
			return;
		}
		tower.SendMessage("Move", floor);
		touchJudge = true;
	}

	public void OnPointerExit(PointerEventData eventData){
		tower.SendMessage("Move", floor);
		touchJudge = false;
	}
}
