/*
 * Keeps a UI Text localized. Update rewrites the text from labelName every frame and watches the
 * global language. setFont runs at start and on each language change, picking the font for that
 * language.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SCRIPT_LANGUAGE_UI : MonoBehaviour
{
	public virtual void Start()
	{
		currentLanguage = LocalizationText.GetLanguage();
		setFont(currentLanguage);
	}
	
	public virtual void Update()
	{
		// An empty labelName leaves the text as authored, but font switching still applies.
		if ( !labelName.Equals(string.Empty) )
		{
			( ( Text )gameObject.GetComponent( typeof( Text ) ) ).text = LocalizationText.GetText(labelName);
		}
		string language = LocalizationText.GetLanguage();
		// Comparing against the language cached by setFont means fonts are swapped only once per
		// change, not every frame.
		if ( !currentLanguage.Equals(language) )
		{
			setFont(language);
		}
	}
	
	public virtual void setFont( string storedLanguage )
	{
		currentLanguage = storedLanguage;
		// Assigning a new font can alter the size, so the size is captured first and restored
		// after the switch.
		int size = ( ( Text )gameObject.GetComponent( typeof( Text ) ) ).fontSize;
		// A language code not listed here keeps the current font, but currentLanguage is still
		// updated above.
		switch( currentLanguage )
		{
			case "EN":
			case "PL":
			case "DE":
			case "FR":
			case "BR-PT":
			case "ES":
				( ( Text )gameObject.GetComponent( typeof( Text ) ) ).font = standardFont;
				break;
			case "RU":
				( ( Text )gameObject.GetComponent( typeof( Text ) ) ).font = russianFont;
				break;
			case "ZH":
				( ( Text )gameObject.GetComponent( typeof( Text ) ) ).font = chineseFont;
				break;
		}
		( ( Text )gameObject.GetComponent( typeof( Text ) ) ).fontSize = size;
	}
	
	public virtual void Main()
	{
	}
	
	public string labelName;
	
	public Font chineseFont;
	
	public Font russianFont;
	
	public Font standardFont;
	
	private string currentLanguage;
}
