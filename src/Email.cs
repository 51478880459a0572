/*
 * Runs the test-drive email step: sendEmail moves the test-drive panel manager forward and starts
 * the async send, then the success callback jumps to successPanel and the error callback shows
 * errorObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class Email : MonoBehaviour 
{
	public SendEmailAsync sendEmailAsync;
	public Image busyIndicator;
	public Transform successPanel;
	public GameObject errorObject;
	public Button exitButton;
	public Image disabledImage;
	private PanelManager panelManagerTestDrive;

	private Vehicles vehicles;
	
	public void Awake (){
		
		vehicles = GameObject.FindGameObjectWithTag ("Vehicles").GetComponent<Vehicles>();
		// successPanel must be in this manager's panel list, or navigation logs an error.
		panelManagerTestDrive = vehicles.testDrivePanelManager;

		
	}

	public void sendEmail (string emailType)
	{
		panelManagerTestDrive.gotoNextPanel ();

		sendEmailAsync.sendFirstEmailAsync ();

	}

	public void emailSentSuccessful ()
	{
		
		panelManagerTestDrive.navigateToPanel (successPanel);

		Debug.Log("Mailed!");
		
	}

	public void emailSentError ()
	{

		errorObject.SetActive (true);

	}
}
