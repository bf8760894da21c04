/*
 * Highlights the language button that matches settings.currentLanguage every frame, giving it the
 * selected color and the other seven the notSelected color.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LanguageUI : MonoBehaviour {

	public SCRIPT_MANAGER_SETTINGS settings;

	/// <summary>
	/// Update maps indices as 0 EN, 1 PL, 2 DE, 3 FR, 4 ES, 5 RU, 6 ZN, 7 BR, so BR's index comes
	/// after ZN rather than following its place in this field list.
	/// </summary>
	public Image btnEN;
	public Image btnPL;
	public Image btnDE;
	public Image btnFR;
	public Image btnES;
	public Image btnBR;
	public Image btnRU;
	public Image btnZN;

	/// <summary>
	/// Both colors are set from outside. Every frame overwrites the buttons with one of them, so
	/// other color changes to these Images do not persist.
	/// </summary>
	public Color notSelected;
	public Color selected;
	
	/// <summary>
	/// A value outside 0 to 7 matches no branch, so the buttons keep the colors the previous frame
	/// gave them. All eight Image fields must be assigned, since each branch writes every one.
	/// </summary>
	public void Update () {
		int currentLang = settings.currentLanguage;
		if (currentLang == 0) {
			btnEN.color = selected;
			btnPL.color = notSelected;
			btnDE.color = notSelected;
			btnFR.color = notSelected;
			btnES.color = notSelected;
			btnRU.color = notSelected;
			btnZN.color = notSelected;
			btnBR.color = notSelected;
		} else if (currentLang == 1) {
			btnEN.color = notSelected;
			btnPL.color = selected;
			btnDE.color = notSelected;
			btnFR.color = notSelected;
			btnES.color = notSelected;
			btnRU.color = notSelected;
			btnZN.color = notSelected;
			btnBR.color = notSelected;
		} else if (currentLang == 2) {
			btnEN.color = notSelected;
			btnPL.color = notSelected;
			btnDE.color = selected;
			btnFR.color = notSelected;
			btnES.color = notSelected;
			btnRU.color = notSelected;
			btnZN.color = notSelected;
			btnBR.color = notSelected;
		} else if (currentLang == 3) {
			btnEN.color = notSelected;
			btnPL.color = notSelected;
			btnDE.color = notSelected;
			btnFR.color = selected;
			btnES.color = notSelected;
			btnRU.color = notSelected;
			btnZN.color = notSelected;
			btnBR.color = notSelected;
		} else if (currentLang == 4) {
			btnEN.color = notSelected;
			btnPL.color = notSelected;
			btnDE.color = notSelected;
			btnFR.color = notSelected;
			btnES.color = selected;
			btnBR.color = notSelected;
			btnRU.color = notSelected;
			btnZN.color = notSelected;
		} else if (currentLang == 5) {
			btnEN.color = notSelected;
			btnPL.color = notSelected;
			btnDE.color = notSelected;
			btnFR.color = notSelected;
			btnES.color = notSelected;
			btnRU.color = selected;
			btnZN.color = notSelected;
			btnBR.color = notSelected;
		} else if (currentLang == 6) {
			btnEN.color = notSelected;
			btnPL.color = notSelected;
			btnDE.color = notSelected;
			btnFR.color = notSelected;
			btnES.color = notSelected;
			btnRU.color = notSelected;
			btnZN.color = selected;
			btnBR.color = notSelected;
		} else if (currentLang == 7) {
			btnEN.color = notSelected;
			btnPL.color = notSelected;
			btnDE.color = notSelected;
			btnFR.color = notSelected;
			btnES.color = notSelected;
			btnRU.color = notSelected;
			btnZN.color = notSelected;
			btnBR.color = selected;
		}
	}
}
