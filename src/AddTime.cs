/*
 * While the player is inside this trigger, GameMgr.addTime is set and the time background turns
 * green; leaving resets both. The zone deactivates itself once far behind the line car.
 */
using UnityEngine;

public class AddTime : MonoBehaviour {
	void OnTriggerEnter (Collider col) {
		if(col.tag != "Player")
			return;
		GameMgr.Instance.addTime = true;
		ViewPresenterMono<GameInfoViewPresenter,GameInfoView>.Instance.SetImgTimeBgColor(Color.green);
	}
	
	void OnTriggerExit(Collider col)
	{
		if(col.tag != "Player")
			return;
		GameMgr.Instance.addTime = false;
		ViewPresenterMono<GameInfoViewPresenter,GameInfoView>.Instance.SetImgTimeBgColor(Color.white);
	}

	void Update () {
		// For example, with the line car at z 200, a zone at z 149 gives -51 and is hidden.
		if(transform.position.z - GameMgr.Instance.lineCarControl.transform.position.z <-50)
		{
			gameObject.SetActive(false);
		}
	}
}
