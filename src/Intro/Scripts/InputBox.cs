/*
 * Checks the name typed on the intro screen each time it changes: it lower-cases the name, toggles
 * the placeholder object and the continue button, stores the name in GameManager and echoes it as
 * a welcome line.
 */
using UnityEngine;
using System.Globalization;
using System.Collections.Generic;
using UnityEngine.UI;

public class InputBox : MonoBehaviour
{

	public GameObject ipText ;
	public GameObject dummyObject ;
	public GameObject continueButn ;
	public GameObject requiredText;
	public Text welcometext ;
	
	public void onClickedInputBox(InputField inputField){

		Debug.Log("1111111111111111111111111111    " +  inputField );
		string m_userName = ipText.GetComponent<InputField>().text ;
		m_userName =  m_userName.ToLower();

		if (m_userName.Length > 0) {
			dummyObject.SetActive(false) ;
		}else{
			dummyObject.SetActive(true) ;
		}

		// Three characters or more are needed before the continue button appears.
		if (m_userName.Length > 2) {
			continueButn.SetActive(true) ;
			requiredText.SetActive(false);
		}else{
			continueButn.SetActive(false) ;
			requiredText.SetActive(true);
		}

		GameManager._obj.m_userName = m_userName ;
		ShowUserName (m_userName);

	}

	private void ShowUserName(string name){
		if (Application.loadedLevelName == "IntroScene") {
			string userName = ToTitleCase (name);
			if (userName.Length > GameManager._obj.maxNameLength) {
				// Keeps the first maxNameLength characters and appends two dots; with a limit of
				// 5, "Johnathan" becomes "Johna..".
				userName = userName.Remove (GameManager._obj.maxNameLength, userName.Length - GameManager._obj.maxNameLength);
				userName += "..";
			}

			welcometext.text = "Welcome " + userName ;


		} 
	}

	private string ToTitleCase(string input) {
		return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(input);
	}
}
