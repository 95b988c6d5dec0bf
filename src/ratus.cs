/*
 * Draws a two-button immediate-mode screen: one button opens the store rating page and the other
 * loads the menu scene. Both labels are chosen by the language name that the language picker saves
 * in PlayerPrefs, and unknown names fall back to English. Font sizes follow screen height, and
 * button rectangles follow screen width and height.
 */
using UnityEngine;

public class ratus : MonoBehaviour {		
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}	
	
	void  OnGUI (){
		// Sizes are fractions of screen height; at 1080 px, 4.5% gives 48 and 5.5% gives 59 after
		// truncation.
		GUI.skin.textField.fontSize = (int)(0.045f * Screen.height);
		GUI.skin.textArea.fontSize  = (int)(0.045f * Screen.height);
		GUI.skin.button.fontSize    = (int)(0.055f * Screen.height);
		GUI.skin.button.alignment   = TextAnchor.MiddleCenter; 
		
	    // Ratios of window size to display resolution become the x and y scale of the GUI matrix,
	    // and both are 1 when the window matches the display.
	    float x = (float)Screen.width  / Screen.currentResolution.width;
	    float y = (float)Screen.height / Screen.currentResolution.height;
		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3  (x, y , 1));
		
		// The button is 90% of the width with 5% margins and a sixth of the height tall. Integer
		// division at 1920x1080 gives the rect (96, 540-154-108=278, 1728, 180).
		if(GUI.Button(new Rect(Screen.width/20, Screen.height/2 - Screen.height/7 - Screen.height/10, Screen.width - Screen.width/10, Screen.height/6), rateText())) {
			Application.OpenURL("market://details?id=com.zalnoria.zooforkids");
		}
		
		// The larger font applies to the back button and stays on the shared skin, so the next
		// OnGUI call resets it back to 5.5%.
		GUI.skin.button.fontSize    = (int)(0.07f * Screen.height);
		if(GUI.Button(new Rect(Screen.width/20, Screen.height/2 + Screen.height/7 - Screen.height/10, Screen.width - Screen.width/10, Screen.height/6), backText()))
			Application.LoadLevel("scene_menu2");
	}
	
	private string getCurrentLanguage(){
		return PlayerPrefs.GetString("langname");
	}
	
	/// <summary>
	/// Each check reads PlayerPrefs again, and a name matching none of them falls through to the
	/// English text, as in backText.
	/// </summary>
	private string rateText(){
	if(getCurrentLanguage().Equals("fr")){
		return "Aidez-nous, évaluez-nous pour 5 étoiles!";}
	
								if(getCurrentLanguage().Equals("es")){
		return "Ayúdenos – evalúe concediéndonos 5 estrellas!";}
								
								if(getCurrentLanguage().Equals("pl")){
		return "Pomóż nam - daj nam 5 gwiazdek!";}
								
								if(getCurrentLanguage().Equals("ru")){
		return "Помогите нам - дайте нам 5 звезд!";}

								if(getCurrentLanguage().Equals("de")){
		return "Hilf uns – bewerte uns mit 5 Sternen!";}

								if(getCurrentLanguage().Equals("it")){
		return "ADacci una mano – valutaci con 5 stelle!";}

								if(getCurrentLanguage().Equals("pt")){
		return "Ajude-nos. Avalie-nos com cinco estrelas!";}
		
		return "Help us - give us 5 stars!";}

private string backText(){
	if(getCurrentLanguage().Equals("fr")){
		return "Arrière";}
	
								if(getCurrentLanguage().Equals("es")){
		return "Volver";}
								
								if(getCurrentLanguage().Equals("pl")){
		return "Cofnij";}
								
								if(getCurrentLanguage().Equals("ru")){
		return "Вернись";}

								if(getCurrentLanguage().Equals("de")){
		return "Zurück";}

								if(getCurrentLanguage().Equals("it")){
		return "Torna indietro";}

								if(getCurrentLanguage().Equals("pt")){
		return "Voltar";}
		
		return "Back";}
}
