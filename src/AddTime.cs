using UnityEngine;

public class AddTime : MonoBehaviour {
	void OnTriggerEnter (Collider col) {
		GameMgr.Instance.addTime = true;
		ViewPresenterMono<GameInfoViewPresenter,GameInfoView>.Instance.SetImgColorBgColor(Color.green);
	}
	
	void OnTriggerExit(Collider col)
	{
		GameMgr.Instance.addTime = false;
		ViewPresenterMono<GameInfoViewPresenter,GameInfoView>.Instance.SetImgColorBgColor(Color.white);
	}

	void Update () {
		if(transform.position.z - GameMgr.Instance.lineCarControl.transform.position.z <-50)
		{
			gameObject.SetActive(false);
		}
	}
}
