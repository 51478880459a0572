/*
 * Replaces a marker substring in this GameObject's UI Text with the selected vehicle's pretty name
 * whenever the object is enabled, and puts back the text captured at first initialization when it
 * is disabled. The Text component is fetched lazily through the textObject property, so it
 * resolves on first use.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeText : MonoBehaviour 
{
    [Tooltip ("This unique text marker will be replaced.")]
	public string textMarker;

 	private string origText;
 	private bool isInitialized;
	
 	private Text _textObject;
 	
	private Vehicles vehicles;
 	
 	private Text textObject
 	{
 		set {_textObject = textObject;}
 		get {initIfRequired(); return _textObject;}
 	}
 	
 	public void Awake()
 	{
 		initIfRequired();

		vehicles = GameObject.FindGameObjectWithTag ("Vehicles").GetComponent<Vehicles>();

 	}
 	
 	private void initIfRequired() 
 	{
 		if(!isInitialized) {
 		
			_textObject = GetComponent<Text>();
 		
 			if(_textObject) {
 				isInitialized = true;
 				origText = _textObject.text;
 			} else {
 				Debug.LogError("No Text component not found on GameObject \"" + name + "\"!");
 			}

 			if(textMarker == string.Empty) {
 				Debug.LogError("Text Marker is empty!");
 			}
 		}
 	}

	public void OnEnable()
	{
		changeText (vehicles.selectedVehicle.prettyName);
	}
	public void OnDisable()
	{
		resetText ();
	}
 	
 	public void changeText (string newText)
 	{
		string currentText = textObject.text;
 		// Replace swaps every occurrence, so the marker is gone afterwards, and a second call
 		// before resetText logs an error.
 		if(currentText.IndexOf(textMarker) >= 0) {
			textObject.text = currentText.Replace(textMarker, newText);
 		} else {
 			Debug.LogError("TextMarker: \"" + textMarker + "\" not found!");
 		}
 	}

	public void changeText (Text srcTextObject)
	{
		changeText(srcTextObject.text);
	}
 	
 	public void resetText ()
 	{
 		textObject.text = origText;
 	}
}
