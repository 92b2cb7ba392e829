using UnityEngine;

// 앱 다운로드 해주세요. 레이트 차트들어가주세요 이런 UI Widget 에 붙일 컴포넌트
public class UIButtonReview : MonoBehaviour {
	private string rateUrl = "market://details?id=com.example.lastboss2";
	
	void Review() {
		AndroidNativeUtility.OpenAppRatingPage(rateUrl);
	}

	/// <summary>
	/// NGUI sends OnClick to this object when its widget is tapped.
	/// </summary>
	void OnClick() {
		Review();
	}
}
